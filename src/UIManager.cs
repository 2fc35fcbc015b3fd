/*
 * One persistent UI instance shows mana as a bar whose width is its starting width times the mana
 * value, so 0.5 gives half the width. It shows coins as a plain number.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    private static UIManager _instance = null;

    [SerializeField]
    private RectTransform ManaBarTransform;

    private float maxManaBar;
	public Text coinDisplay;

    // Start is called before the first frame update
    void Start()
    {
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }

        Initialize();
    }

    private void Initialize()
    {
        // The bar's width at this point counts as its full width for every later update.
        maxManaBar = ManaBarTransform.rect.width;
    }

    public static void UpdateManaBar(float manaAmount)
    {
        // Only the width changes; the height stays as it is.
        _instance.ManaBarTransform.sizeDelta = new Vector2(_instance.maxManaBar * manaAmount, _instance.ManaBarTransform.sizeDelta.y);
    }
    public static void UpdateCoinDisplay(int coinAmount)
    {
        _instance.coinDisplay.text = string.Empty + coinAmount;
    }
}
