// Stand-in for NGUI's UISpriteData: a sprite's name and size in its atlas.
public class UISpriteData
{
    public string name;
    public int width;
    public int height;
}
