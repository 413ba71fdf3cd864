// Stand-in for Unity UI's graphics (not the real engine): Graphic, Text and Image
// hold what they would draw; nothing is drawn.
namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		[SerializeField] Color m_Color = Color.white;

		public virtual Color color
		{
			get { return m_Color; }
			set { m_Color = value; }
		}
	}

	public class Text : Graphic
	{
		[SerializeField] string m_Text = string.Empty;
		[SerializeField] int m_FontSize = 14;

		public virtual string text
		{
			get { return m_Text; }
			set { m_Text = value ?? string.Empty; }
		}

		public int fontSize
		{
			get { return m_FontSize; }
			set { m_FontSize = value; }
		}
	}

	public class Image : Graphic
	{
		[SerializeField] float m_FillAmount = 1f;

		/// <summary>
		/// Kept in [0, 1], as in Unity.
		/// </summary>
		public float fillAmount
		{
			get { return m_FillAmount; }
			set { m_FillAmount = Mathf.Clamp01(value); }
		}
	}
}
