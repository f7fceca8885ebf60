using UnityEngine;
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 自定义按钮控件
/// </summary>
[System.Serializable]
public class ButtonControl : MonoBehaviour,IPointerUpHandler , IPointerEnterHandler , IPointerDownHandler , IPointerExitHandler ,IPointerClickHandler{

	/// <summary>
	/// 鼠标放到按钮上时触发的事件
	/// </summary>
	public UnityEvent OnEnterEvent;
	
	/// <summary>
	/// 鼠标离开按钮上时触发的事件
	/// </summary>
	public UnityEvent OnExitEvent;

	/// <summary>
	/// 鼠标点击按钮时触发的事件
	/// </summary>
	public UnityEvent OnClickEvent;
	
	/// <summary>
	/// 鼠标点击按钮后弹起时触发的事件
	/// </summary>
	public UnityEvent OnPointerUpEvent;
	
	/// <summary>
	/// 鼠标点击按钮生触发的事件
	/// </summary>
	public UnityEvent OnPointerDownEvent;

	public bool isShowEvents = true;

	/// <summary>
	/// 是否需要显示按钮的三种状态图片和缩放设置
	/// </summary>
	public bool isShowSprites = true;

	/// <summary>
	/// 按钮背景图
	/// </summary>
	public Image Background = null;
	
	/// <summary>
	/// 按钮图标
	/// </summary>
	public Image Button = null;

	/// <summary>
	/// 按钮对应的快捷键
	/// </summary>
	public KeyCode Key;

	/// <summary>
	/// 鼠标没点击前按钮的图片
	/// </summary>
	public Sprite NormalSprite = null;
	
	/// <summary>
	/// 鼠标点击时按钮的图片
	/// </summary>
	public Sprite PressSprite = null;

	/// <summary>
	/// 鼠标没点击前按钮的颜色
	/// </summary>
	public Color NormalColor;

	/// <summary>
	/// 鼠标点击时按钮的颜色
	/// </summary>
	public Color PressColor;

	/// <summary>
	/// 鼠标点击时按钮是否需要缩放
	/// </summary>
	public bool ScaleWhenPress = false;

	/// <summary>
	/// 按钮的原始缩放比例
	/// </summary>
	private Vector3 _normalScale;
	
	/// <summary>
	/// 按钮点击之后的缩放比例
	/// </summary>
	private Vector3 _pressScale;
	
	/// <summary>
	/// 用于渲染按钮3种状态的图片
	/// </summary>
	private Image _render;
	void Start () {
		// A child named "Animation" with an Image must exist; it draws the normal and pressed
		// looks.
		_render = transform.FindChild ("Animation").GetComponent<Image> ();
		_render.color = NormalColor;
		_render.sprite = NormalSprite;
		_normalScale = transform.localScale;
		// The pressed scale is 90% of the scale at Start, so (1,1,1) becomes (0.9,0.9,0.9).
		_pressScale = _normalScale * 0.9f;
	}

	void Update () {
		// The shortcut key fires only OnPointerDownEvent; it changes no sprite, color or scale and
		// fires no up or click event.
		if (Input.GetKeyDown (Key)) {
			OnPointerDownEvent.Invoke();
		}
	}
	/// <summary>
	/// 鼠标光标进入事件
	/// </summary>
	/// <param name="eventData">Event data.</param>
	public void OnPointerEnter (PointerEventData eventData) {
		// Entering already shows the pressed look, so hover and press look the same until the
		// pointer leaves or is released.
		if (ScaleWhenPress) {
			transform.localScale = _pressScale;
		}
		_render.sprite = PressSprite;
		_render.color = PressColor;
		OnEnterEvent.Invoke ();
	}
	
	/// <summary>
	/// 鼠标光标离开事件
	/// </summary>
	/// <param name="eventData">Event data.</param>
	public void OnPointerExit (PointerEventData eventData) {
		if (ScaleWhenPress) {
			transform.localScale = _normalScale;
		}
		_render.sprite = NormalSprite;
		_render.color = NormalColor;
		OnExitEvent.Invoke ();
	}

	/// <summary>
	/// 鼠标点击事件
	/// </summary>
	/// <param name="eventData">Event data.</param>
	public void OnPointerClick (PointerEventData eventData) {
		OnClickEvent.Invoke ();
	}

	/// <summary>
	/// 鼠标抬起事件
	/// </summary>
	/// <param name="eventData">Event data.</param>
	public void OnPointerUp (PointerEventData eventData) {
		// Releasing, like leaving, restores the normal sprite, color and scale.
		if (ScaleWhenPress) {
			transform.localScale = _normalScale;
		}
		_render.sprite = NormalSprite;
		_render.color = NormalColor;
		OnPointerUpEvent.Invoke ();
	}
	
	/// <summary>
	/// 鼠标点击事件
	/// </summary>
	/// <param name="eventData">Event data.</param>
	public void OnPointerDown (PointerEventData eventData) {
		if (ScaleWhenPress) {
			transform.localScale = _pressScale;
		}
		_render.sprite = PressSprite;
		_render.color = PressColor;
		OnPointerDownEvent.Invoke ();
	}
}
