// Stand-in for the NGUI widgets: each holds the value that the scripts set; nothing is drawn.
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public string spriteName;
}

public class UISlider : MonoBehaviour
{
	public float value;
}

public class UILabel : MonoBehaviour
{
	public string text;
	public Color color;
}
