// Stand-in for NGUI's UIImageButton: it holds its four sprite names; nothing is drawn.
using UnityEngine;

public class UIImageButton : MonoBehaviour
{
    public string normalSprite;
    public string hoverSprite;
    public string pressedSprite;
    public string disabledSprite;
}
