/*
 * Holds sprites loaded from Resources and looks them up by name through an index built on first
 * use. SetSprite replaces the list and discards the index, so the next GetSprite rebuilds it.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpriteManager : MonoBehaviour
{
    public Texture2D texture;
    private Dictionary<string, int> spriteKey;
    public Sprite[] spriteList = new Sprite[0];

    public void SetSprite (string setPath) {
        // Turns an asset path into a Resources path, e.g. "Assets/Resources/UI/Icons.png" becomes
        // "UI/Icons".
        setPath = setPath.Replace(".png", string.Empty);
        setPath = setPath.Replace("Assets/Resources/", string.Empty);
                
        Sprite[] allSprites = Resources.LoadAll<Sprite>(setPath);
        spriteList = new Sprite[allSprites.Length];
        spriteKey = null;

        int allSpriteCount = -1;

        foreach (var oneSprite in allSprites) {
            allSpriteCount++;
            spriteList[allSpriteCount] = oneSprite;
        }
    }

	//スプライトに名前からアクセス
	public Sprite GetSprite (string spriteName) {
        // The name index is built from spriteList on the first lookup after SetSprite; with
        // duplicate names the later sprite wins.
        if (spriteKey == null) {
            spriteKey = new Dictionary<string, int>();
            for (int n = spriteList.Length, i = 0; i < n; i++) {
                spriteKey[spriteList[i].name] = i;
            }
        }

        // Unknown names log an error and return null rather than throwing.
        if (!spriteKey.ContainsKey(spriteName)) {
            Escape_Debug.LogError("「" + spriteName + "」が見つかりません");
            return null;
        }

        return spriteList[spriteKey[spriteName]];
    }
}
