// Stand-in for NGUI's UIPanel: it holds its clip region; nothing is drawn.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public Vector4 baseClipRegion;
}
