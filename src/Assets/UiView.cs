/*
 * Registry of UiElement children keyed by their GameObject names, which also relays their clicks
 * to the scene's BetRegionGameLogic. Elements register themselves when they find this view among
 * their ancestors. Callers address them with enum values whose ToString must equal those names
 * exactly. Each SetElement method looks up the element and delegates to the matching UiElement
 * setter.
 */
using UnityEngine;
using System.Collections.Generic;

public class UiView : MonoBehaviour
{
    BetRegionGameLogic gameLogic;


    /// <summary>
    /// A second element with the same name replaces the first, and looking up a name that was never
    /// registered throws KeyNotFoundException.
    /// </summary>
    protected readonly Dictionary<string, UiElement> elements = new Dictionary<string, UiElement>();

    public int ElementsCount { get { return elements.Count; } }


    // Use this for initialization
    void Start()
    {
        gameLogic = GameObject.FindWithTag("GameController").GetComponent<BetRegionGameLogic>();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OnClicked(string elementid)
    {
        // Passes the clicked element's GameObject name, so the game logic tells buttons apart by
        // name.
        gameLogic.OnButtonClicked(elementid);
    }

    public void RegisterElement(UiElement e)
    {
        elements[e.name] = e;
    }


    public UiElement GetUiElement(System.Enum elementId)
    {
        return elements[elementId.ToString()];
    }

    public void SetElementActive(System.Enum elementId, bool active)
    {
        elements[elementId.ToString()].SetActive(active);
    }

    public void SetElementButtonEnabled(System.Enum elementId, bool enabled)
    {
        elements[elementId.ToString()].SetButtonEnabled(enabled);
    }
    public bool IsElementButtonEnabled(System.Enum elementId)
    {
        return elements[elementId.ToString()].IsButtonEnabled();
    }
    public void SetElementSpriteName(System.Enum elementId, string spriteName)
    {
        elements[elementId.ToString()].SetSpriteName(spriteName);
    }
    public void SetElementSprite(System.Enum elementId, Sprite sprite)
    {
        elements[elementId.ToString()].SetSprite(sprite);
    }
    public void SetElementSpriteColor(System.Enum elementId, Color color)
    {
        elements[elementId.ToString()].SetSpriteColor(color);
    }
    public void SetElementText(System.Enum elementId, string text)
    {
        elements[elementId.ToString()].SetText(text);
    }
    public void SetElementTextColor(System.Enum elementId, Color color)
    {
        elements[elementId.ToString()].SetTextColor(color);
    }
}
