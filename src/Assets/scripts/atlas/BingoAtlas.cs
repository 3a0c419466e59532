/*
 * Indexes the inspector-assigned textures by asset name once in Awake, then returns a texture, or
 * a new sprite covering the whole texture with a centered pivot, by name or by array position.
 */
using UnityEngine;
using System.Collections.Generic;

public class BingoAtlas : MonoBehaviour {
	
	[SerializeField] Texture[] Textures;
	Dictionary<string, Texture> atlasDictonary;

	void Awake()
	{
		atlasDictonary = new Dictionary<string, Texture>();
		if(Textures != null)
		{
			for (int i = 0; i < Textures.Length; i++) {
				// Add throws if two textures share a name.
				atlasDictonary.Add (Textures[i].name, Textures[i]);
			}
		}
	}

	public Sprite GetSpriteOfName(string textureName)
	{
		if (atlasDictonary.ContainsKey (textureName)) {
			
			Texture2D t = atlasDictonary [textureName] as Texture2D;
			Rect r = new Rect (0, 0, t.width, t.height);
			
			// Each call builds a new sprite rather than reusing one.
			Sprite sprite = Sprite.Create (t, r, new Vector2 (0.5f, 0.5f));
			
			return sprite;
		}
		return null;
	}

	public Texture GetTextureOfName(string textureName)
	{
		if (atlasDictonary.ContainsKey (textureName)) {
			return atlasDictonary [textureName];
		}

		return null;
	}


	public Sprite GetSpriteOfIndex(int index )
	{
		Texture t = Textures[index];
		return GetSpriteOfName(t.name);
	}

	void Start () {
		DisplayDictionary ();
	}

	void DisplayDictionary()
	{
	}
}
