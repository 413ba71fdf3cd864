using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The tester menu. EnableKnob shows a "Backdoor" knob button in a screen corner. The first tap on
/// it opens the menu and raises onBackdoorAuthorizedDelegate, whose handlers fill the menu through
/// AddTitle, AddButton, AddButtonAndGetText and AddSpacing, one row under the other; later taps show
/// and hide the menu. SetStatus writes the status line at the top of the menu and to the log.
/// </summary>
public class OGBackdoor : BasePlugin
{
	public delegate void OnBackdoorAuthorizedDelegate();

	/// <summary>
	/// Raised on the first tap on the knob; each handler adds its section, in the order added.
	/// </summary>
	public OnBackdoorAuthorizedDelegate onBackdoorAuthorizedDelegate;

	private const string KnobLabel = "Backdoor";
	private const float KnobWidth = 160f;
	private const float KnobHeight = 60f;
	private const float RowHeight = 60f;

	private BackdoorKnobPosition m_knobPosition = BackdoorKnobPosition.TopRight;
	private Color m_knobTextColor = Color.white;

	private GameObject m_canvas;
	private GameObject m_menu;
	private Button m_knob;
	private Text m_status;
	private float m_nextRowY;
	private bool m_isAuthorized;

	public override void Init()
	{
		m_canvas = new GameObject("BackdoorCanvas");
		m_canvas.transform.SetParent(transform, false);
		// Drawn above every game canvas.
		m_canvas.AddComponent<Canvas>().sortingOrder = short.MaxValue;

		m_menu = new GameObject("Menu");
		m_menu.transform.SetParent(m_canvas.transform, false);
		m_menu.AddComponent<Image>().color = new Color(0f, 0f, 0f, 0.8f);
		RectTransform menuRect = m_menu.GetComponent<RectTransform>();
		menuRect.anchorMin = Vector2.zero;
		menuRect.anchorMax = Vector2.one;
		menuRect.sizeDelta = Vector2.zero;
		m_menu.SetActive(false);

		m_status = CreateText(m_menu.transform, "Status", string.Empty);
		PlaceRow(m_status.gameObject, RowHeight);
	}

	public void SetKnobPosition(BackdoorKnobPosition position)
	{
		m_knobPosition = position;
	}

	public void SetKnobTextColor(Color color)
	{
		m_knobTextColor = color;
	}

	public void EnableKnob()
	{
		if (m_knob == null)
		{
			Text knobText;
			m_knob = CreateButton(m_canvas.transform, "Knob", KnobLabel, out knobText);
			m_knob.onClick.AddListener(OnKnobTapped);
			knobText.color = m_knobTextColor;
			PlaceKnob();
		}
		m_knob.transform.SetAsLastSibling();
		m_knob.gameObject.SetActive(true);
	}

	public void AddTitle(string title)
	{
		Text text = CreateText(m_menu.transform, "Title", title);
		if (m_logEnabled)
		{
			Debug.Log("[OGBackdoor] Section " + title);
		}
		PlaceRow(text.gameObject, RowHeight);
	}

	public void AddSpacing()
	{
		m_nextRowY += RowHeight / 2f;
	}

	public void AddButton(string label, UnityAction action)
	{
		AddButtonAndGetText(label, action);
	}

	/// <summary>
	/// Adds a button and returns its label, so the caller can change the text later.
	/// </summary>
	public Text AddButtonAndGetText(string label, UnityAction action)
	{
		Text text;
		Button button = CreateButton(m_menu.transform, "Button", label, out text);
		button.onClick.AddListener(() =>
		{
			if (m_logEnabled)
			{
				Debug.Log("[OGBackdoor] Tap: " + text.text);
			}
			action();
		});
		PlaceRow(button.gameObject, RowHeight);
		return text;
	}

	public void SetStatus(string status)
	{
		m_status.text = status;
		Debug.Log("[OGBackdoor] Status: " + status);
	}

	private void OnKnobTapped()
	{
		if (m_isAuthorized)
		{
			m_menu.SetActive(!m_menu.activeSelf);
			if (m_logEnabled)
			{
				Debug.Log(m_menu.activeSelf ? "[OGBackdoor] Menu shown" : "[OGBackdoor] Menu hidden");
			}
			return;
		}

		m_isAuthorized = true;
		m_menu.SetActive(true);
		if (m_logEnabled)
		{
			Debug.Log("[OGBackdoor] Authorized, menu shown");
		}
		if (onBackdoorAuthorizedDelegate != null)
		{
			onBackdoorAuthorizedDelegate();
		}
	}

	private void PlaceKnob()
	{
		// m_knobPosition is TopRight, the one corner there is.
		Vector2 corner = new Vector2(1f, 1f);

		RectTransform rect = m_knob.GetComponent<RectTransform>();
		rect.anchorMin = corner;
		rect.anchorMax = corner;
		rect.pivot = corner;
		rect.sizeDelta = new Vector2(KnobWidth, KnobHeight);
		rect.anchoredPosition = Vector2.zero;
	}

	/// <summary>
	/// Stretches the row across the menu, below the rows already there.
	/// </summary>
	private void PlaceRow(GameObject row, float height)
	{
		RectTransform rect = row.GetComponent<RectTransform>();
		rect.anchorMin = new Vector2(0f, 1f);
		rect.anchorMax = new Vector2(1f, 1f);
		rect.pivot = new Vector2(0.5f, 1f);
		rect.sizeDelta = new Vector2(0f, height);
		rect.anchoredPosition = new Vector2(0f, -m_nextRowY);
		m_nextRowY += height;
	}

	private Text CreateText(Transform parent, string name, string content)
	{
		GameObject obj = new GameObject(name);
		obj.transform.SetParent(parent, false);
		Text text = obj.AddComponent<Text>();
		text.text = content;
		return text;
	}

	/// <summary>
	/// A Button with an Image and a child Text that reads the label.
	/// </summary>
	private Button CreateButton(Transform parent, string name, string label, out Text text)
	{
		GameObject obj = new GameObject(name);
		obj.transform.SetParent(parent, false);
		obj.AddComponent<Image>();
		Button button = obj.AddComponent<Button>();

		text = CreateText(obj.transform, "Text", label);
		text.color = Color.black;
		RectTransform textRect = text.GetComponent<RectTransform>();
		textRect.anchorMin = Vector2.zero;
		textRect.anchorMax = Vector2.one;
		textRect.sizeDelta = Vector2.zero;
		return button;
	}
}
