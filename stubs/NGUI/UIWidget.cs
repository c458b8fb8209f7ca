// Stand-in for NGUI's UIWidget: it holds its size and depth; nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public int width;
    public int height;
    public int depth;
}
