/*
 * Runs a divisor game through one button whose OnClick cycles Intro, Game and Outro. In Intro the
 * input field is filtered to digits. In Game a countdown runs, and number buttons call HesapYap,
 * which records each distinct value that divides secilenSayi. Every frame, Update rebuilds the
 * divisor list of listeSayi and copies the parsed input into secilenSayi. Finishing compares the
 * counts of the two lists to pick the win or lose panel, and the countdown coroutine can also move
 * the game to Outro on its own.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SCRİPTS;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace SCRİPTS
{
    
    public enum GameType
    {
        Intro,
        Game,
        Outro
    }
    
    
    public class Hesapla : MonoBehaviour
    {
        public static Hesapla instance;

        /// <summary>
        /// Holds distinct correct clicks; it is cleared whenever a round ends.
        /// </summary>
        public List<int> bolunenler = new List<int>();
        /// <summary>
        /// Holds the divisors of listeSayi in ascending order; InputFieldSayiAl empties it so it
        /// can be refilled.
        /// </summary>
        public List<int> bolunebilennler = new List<int>();
        string[] rakam = new string[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9" };

        private GameType _gameType;

        public int secilenSayi;
        public int listeSayi;

        [SerializeField] private float Timer;
        [SerializeField] private GameObject Buttons;
        [SerializeField] private Button BtnStart;
        [SerializeField] private TMP_InputField _inputField;
        [SerializeField] private TextMeshProUGUI buttonText;
        [SerializeField] private TextMeshProUGUI timerText;
        [SerializeField] private TextMeshProUGUI girilenSayiText;
        [SerializeField] private GameObject BitisPanel;
        [SerializeField] private GameObject BitisPanelKazandi;
        [SerializeField] private GameObject MaxSayiPanel;

        void Awake()
        {
            instance = this;
        }

        void Start()
        {

            BtnStart.onClick.RemoveAllListeners();
            BtnStart.onClick.AddListener(OnClick);

            BitisPanel.SetActive(false);
            BitisPanelKazandi.SetActive(false);
            MaxSayiPanel.SetActive(false);
        }

        void Update()
        {
            ListeHesapla();

            if (_gameType == GameType.Intro)
            {
                secilenSayi = 0;
                string sayi = _inputField.text;
                // For each non-digit character, the last character is removed, so "12a" becomes
                // "12".
                for (int i = 0; i < sayi.Length; i++)
                {
                    char karakter = sayi[i];
                    if (rakam.Any(s => s.Contains(karakter)) == false)
                    {
                        _inputField.text = _inputField.text.Remove(_inputField.text.Length - 1);
                    }
                }
            }


            // Checked every frame, so the lose panel stays shown while Timer is at or below zero.
            if (Timer <= 0)
            {
                BitisPanel.SetActive(true);
            }
            // In Intro, secilenSayi was just set to 0, so an empty or unparsable field leaves it
            // at 0.
            if (int.TryParse(_inputField.text, out int girilen))
            {
                secilenSayi = girilen;
            }
        }

        /// <summary>
        /// Only a parsable entry changes listeSayi; clearing the list lets the next ListeHesapla
        /// rebuild it for the new number.
        /// </summary>
        public void InputFieldSayiAl()
        {
            if (!int.TryParse(_inputField.text, out int girilen))
            {
                return;
            }
            listeSayi = girilen;
            bolunebilennler.Clear();
            girilenSayiText.text = _inputField.text;
        }

        public void OnClick()
        {
            switch (_gameType)
            {
                case GameType.Intro:
                    _gameType = GameType.Game;
                    // A value above 50 only shows MaxSayiPanel; the round still starts.
                    if (secilenSayi > 50)
                    {
                        MaxSayiPanel.SetActive(true);

                    }
                     buttonText.text = "Bitir";
                    StartCoroutine(StartTimer());

                    
                    break;
                case GameType.Game:
                    _gameType = GameType.Outro;
                    // For example, listeSayi 12 has six divisors (1, 2, 3, 4, 6, 12), so six
                    // distinct correct clicks are needed.
                    if (bolunenler.Count == bolunebilennler.Count)
                    {
                        BitisPanelKazandi.SetActive(true);
                    }
                    else
                    {
                        BitisPanel.SetActive(true);
                    }
                    
                    bolunenler.Clear();
                    buttonText.text = "Yeniden Basla";
                    // Halts the countdown, so Timer keeps whatever time was left.
                    StopAllCoroutines();
                    break;
                case GameType.Outro:
                    _gameType = GameType.Intro;
                    buttonText.text = "Basla";
                    // Gives the next round 10 seconds; the first round uses the serialized Timer.
                    Timer = 10f;
                    BitisPanel.SetActive(false);
                    BitisPanelKazandi.SetActive(false);
                    MaxSayiPanel.SetActive(false);
                    break;
                default:
                    _gameType = GameType.Intro;
                    buttonText.text = "Basla";
                    break;

            }
        }

        /// <summary>
        /// Subtracts deltaTime once per fixed update and shows whole seconds, so 3.7 displays as
        /// "3". It reaches Outro without a click.
        /// </summary>
        private IEnumerator StartTimer()
        {
            while (Timer > 0)
            {
                Timer -= Time.deltaTime;
                timerText.text = ((int)Timer).ToString();
                yield return new WaitForFixedUpdate();
            }

            _gameType = GameType.Outro;
            bolunenler.Clear();
            buttonText.text = "Yeniden Basla";
        }

        public void ListeHesapla()
        {
            // Uses trial division from 1 to listeSayi. Contains stops the every-frame call from
            // adding duplicates, and zero or negative values add nothing.
            for (int i = 1; i <= listeSayi; i++)
            {
                if (listeSayi % i == 0)
                {
                    if (bolunebilennler.Contains(i) == false)
                    {
                        bolunebilennler.Add(i);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when value divides secilenSayi and records the value once. If secilenSayi
        /// is 0, every nonzero value counts.
        /// </summary>
        public bool HesapYap(int value)
        {
            if (secilenSayi % value == 0)
            {
                if (!bolunenler.Contains(value))
                {
                    bolunenler.Add(value);
                }

                return true;
            }

            return false;
        }

        public GameType GetGameType() => _gameType;

    }
}
