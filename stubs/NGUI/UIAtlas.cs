// Stand-in for NGUI's UIAtlas: its sprites' names and sizes.
using System.Collections.Generic;

public class UIAtlas : UnityEngine.Object
{
    public List<UISpriteData> spriteList = new List<UISpriteData>();

    public UISpriteData GetSprite(string name)
    {
        return spriteList.Find(s => s.name == name);
    }
}
