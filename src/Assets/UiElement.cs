using UnityEngine;
using UnityEngine.UI;


public class UiElement : MonoBehaviour
{
    protected Button button;
    protected Text label;
    protected Image image;



    private UiView uiView;

    // Use this for initialization
    void Awake()
    {
        button = GetComponent<Button>();
        image = GetComponent<Image>();
        label = GetComponent<Text>();

        if (button)
        {
            button.onClick.AddListener(() => OnClick());
        }
        RegisterToView();
    }

    public void RegisterToView()
    { 
        Transform parent = transform.parent;
        do
        {
            uiView = parent.GetComponent<UiView>();
            if (uiView == null)
            {
                parent = parent.parent;
            }
            else
            {

                uiView.RegisterElement(this);
                break;
            }
        } while (parent != null);
        if (uiView == null)
        {
            Debug.LogError("UiView component is not assigned to the parent of " + gameObject.name);

#if UNITY_EDITOR
            UnityEditor.EditorApplication.isPlaying = false;
#else
            Application.Quit();
#endif
        }
    }
    public UiView GetUiView()
    {
        return uiView;
    }
    public void SetButtonEnabled(bool enabled)
    {

        if (button)
        {
            button.interactable = enabled;
        }
        else
        {
            Debug.LogError("Button: null");
        }

    }

    public bool IsButtonEnabled()
    {
        if (button)
        {
            return button.interactable;
        }

        Debug.LogError("Button: null");

        return false;
    }

    public void OnClick()
    {
        uiView.OnClicked(gameObject.name);
    }

    public void SetText(string text)
    {
        if (label)
        {
            label.text = text;
        }
        else
        {
            Debug.LogError("Label: null");
        }
    }
    public void SetTextColor(Color color)
    {
        if (label)
        {
            label.color = color;
        }
        else
        {
            Debug.LogError("label: null");
        }
    }


    public void SetSpriteName(string spritename)
    {
    }
    public void SetSprite(Sprite _sprite)
    {
        if (image)
        {
            image.sprite = _sprite;
        }
        else
        {
            Debug.LogError("Sprite: null");
        }
    }
    public void SetSpriteColor(Color color)
    {
        if (image)
        {
            image.color = color;
        }
        else
        {
            Debug.LogError("Sprite: null");
        }
    }

    public void SetActive(bool active)
    {
        gameObject.SetActive(active);
    }

    public Button GetUiButton()
    {
        return button;
    }

    public Sprite GetUiSprite()
    {
        return this.image.sprite;
    }

    public Text GetUiLabel()
    {
        return label;
    }
}
