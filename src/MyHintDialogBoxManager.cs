/*
 * Drives a yes/no confirmation dialog for hints. Setting HintType shows one of three icons, and
 * setting TitleText or MessageText pushes the text into its label at once. OK and Cancel play a
 * click sound, go back to the previous screen through MyScreensLoader.GoBack, and then report true
 * or false to dialogBoxDelegate. The clickDisabled flag, cleared each time the object is enabled
 * and set by the first click, lets only one answer through per showing.
 */
using UnityEngine;

public class MyHintDialogBoxManager : MonoBehaviour
{
    public UISprite SolveHintIcon;
    public UISprite ShowLetterHintIcon;
    public UISprite RemoveLetterHintIcon;
    MyHintEnum _HintType;
    public MyHintEnum HintType
    {
        get
        {
            return _HintType;
        }
        set
        {
            _HintType = value;
            // A value other than these three cases leaves the icons as they were. All three sprite
            // fields must be assigned, or the setter throws.
            switch (_HintType)
            {
                case MyHintEnum.HINT_SOLVE_QUESTION:
                    SolveHintIcon.enabled = true;
                    ShowLetterHintIcon.enabled = false;
                    RemoveLetterHintIcon.enabled = false;
                    break;
                case MyHintEnum.HINT_SHOW_LETTER:
                    SolveHintIcon.enabled = false;
                    ShowLetterHintIcon.enabled = true;
                    RemoveLetterHintIcon.enabled = false;
                    break;
                case MyHintEnum.HINT_REMOVE_LETTER:
                    SolveHintIcon.enabled = false;
                    ShowLetterHintIcon.enabled = false;
                    RemoveLetterHintIcon.enabled = true;
                    break;
            }
        }
    }

    public GameObject OkButton;
    public GameObject CancelButton;


    public UILabel UILabelTitle;
    string _TitleText;
    public string TitleText
    {
        get
        {
            return _TitleText;
        }
        set
        {
            _TitleText = value;
            // The label is updated on every set, so UILabelTitle must be assigned before any text
            // is set.
            UILabelTitle.text = _TitleText;
        }
    }

    public UILabel UILabelMessage;
    string _MessageText;
    public string MessageText
    {
        get
        {
            return _MessageText;
        }
        set
        {
            _MessageText = value;
            UILabelMessage.text = _MessageText;
        }
    }

    //Prevents user from click Yes/No several times in this page
    bool clickDisabled;

    public delegate void DialogBoxResultDelegate(bool response);
    /// <summary>
    /// Callers assign this before showing the dialog. If it is left null, the dialog still closes
    /// but nobody hears the answer.
    /// </summary>
    public DialogBoxResultDelegate dialogBoxDelegate;

    void Awake()
    {
        // Set here so clicks before the first activation are ignored. Unity runs Awake before
        // OnEnable, which then clears the flag.
        clickDisabled = true;

        if (OkButton != null)
        {
            // Assigning onClick with = replaces any handler already on this listener.
            UIEventListener.Get(OkButton).onClick = OkButtonOnClick;
        }
        if (CancelButton != null)
        {
            UIEventListener.Get(CancelButton).onClick = CancelButtonOnClick;
        }
    }

    void OnEnable()
    {
        //After showing dialog, re-enables clicking
        clickDisabled = false;
    }

    //Called when Yes is selected
    void OkButtonOnClick(GameObject go)
    {
        //Prevents from calling multiple times this method
        if (clickDisabled)
        {
            return;
        }
        clickDisabled = true;

        GameObject.Find("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();
        // GoBack runs before the delegate, so the callback executes after the screen has already
        // switched back.
        GameObject.Find("GameManager").GetComponent<MyScreensLoader>().GoBack();

        if (dialogBoxDelegate != null)
        {
            dialogBoxDelegate(true);
        }
    }
    void CancelButtonOnClick(GameObject go)
    {
        //Prevents from calling multiple times this method
        if (clickDisabled)
        {
            return;
        }
        clickDisabled = true;

        GameObject.Find("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();
        GameObject.Find("GameManager").GetComponent<MyScreensLoader>().GoBack();

        if (dialogBoxDelegate != null)
        {
            dialogBoxDelegate(false);
        }
    }
}
