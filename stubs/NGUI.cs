// Stand-in for NGUI's widgets: only the fields the scripts set.
using UnityEngine;

public class UILabel : Component {
    public string text;
}

public class UISprite : Component {
    public float fillAmount = 1;
}
