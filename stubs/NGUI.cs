// Stand-in for NGUI's widgets: only the members that the project calls.
using System;
using UnityEngine;

public class UIEventListener : Component {
	public Action<GameObject> onClick;

	public static UIEventListener Get(GameObject go) {
		return go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
	}

	// NGUI's UI camera sends a tap to the object as the message OnClick.
	void OnClick() {
		if (onClick != null) onClick(gameObject);
	}
}

public class UISlider : Component {
	public float sliderValue;
}

public class UILabel : Component {
}
