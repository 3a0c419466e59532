/*
 * Looks up inspector-assigned sprites by name: Awake builds the map, and GetSpriteOfName returns
 * null for unknown names.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpriteAtlas : MonoBehaviour
{

    [SerializeField]
    Sprite[] sprites;

    Dictionary<string, Sprite> dictAtlas;

    void Awake()
    {
        dictAtlas = new Dictionary<string, Sprite>();
        if (sprites != null)
        {
            for (int i = 0; i < sprites.Length; i++)
            {
                // Sprite names must be unique, because Dictionary.Add throws on a repeated key.
                dictAtlas.Add(sprites[i].name, sprites[i]);
            }
        }
    }

    public Sprite GetSpriteOfName(string spriteName)
    {
        if (dictAtlas.ContainsKey(spriteName))
        {
            return dictAtlas[spriteName];
        }

        return null;
    }

}
