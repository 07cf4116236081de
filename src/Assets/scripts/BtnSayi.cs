/*
 * Displays its serialized value on a button and, only during the Game phase, asks Hesapla.instance
 * whether that value divides the chosen number. The answer colors the button green or red, and a
 * red answer sets hicyanlisVarmi.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using SCRİPTS;

[RequireComponent(typeof(Button))]
public class BtnSayi : MonoBehaviour
{
    /// <summary>
    /// Each button's Awake overwrites this, so it refers to whichever button woke last.
    /// </summary>
    public static BtnSayi instance1;

    private bool hesaplandi;

    public bool hicyanlisVarmi;

    [SerializeField] private int value;
    private Button btn;
    private Image image;
    [SerializeField] private TextMeshProUGUI text;

    void Awake()
    {
        instance1 = this;
    }

    private void Update()
    {
        
    }

    void Start()
    {
        btn = GetComponent<Button>();
        image = GetComponent<Image>();

        text.text = value.ToString();
        // Clearing first means that only OnClick is bound to the button.
        btn.onClick.RemoveAllListeners();
        btn.onClick.AddListener(OnClick);
    }

    public void OnClick()
    {
        if(Hesapla.instance.GetGameType() != GameType.Game)
        {
            return;
        }
        SetColor(Hesapla.instance.HesapYap(value));
    }

    public void SetColor(bool dogruMu)
    {
        if (dogruMu)
        {
            image.color = Color.green;
        }
        else
        {
           image.color = Color.red;

          // Once set, it stays true, because nothing here resets it.
          hicyanlisVarmi = true;
        }
    }
}
