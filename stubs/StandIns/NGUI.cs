// Stand-in for NGUI, the UI add-on: the widgets keep what the scripts set on them, and the host
// prints it. Nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
}

public class UILabel : UIWidget
{
    public string text = string.Empty;
    public Font trueTypeFont;
}

public class UISprite : UIWidget
{
    public float fillAmount = 1;
}

public class UITexture : UIWidget
{
    public Texture mainTexture;
}

public class UIButton : MonoBehaviour
{
}

public class UIToggle : MonoBehaviour
{
}

public class UIScrollView : MonoBehaviour
{
}

public class UIPanel : MonoBehaviour
{
}
