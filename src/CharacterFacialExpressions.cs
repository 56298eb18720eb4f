global using ExpressionType = CharacterFacialExpressions.ExpressionType;

using UnityEngine;

/// <summary>
/// A character's face: one sprite per ExpressionType on the face renderer. The eat face is
/// tinted with the colour of the food.
/// </summary>
public class CharacterFacialExpressions : MonoBehaviour {

	public enum ExpressionType
	{
		Neutral, Open, Smile, Mad, Eat, Frown
	}

	public SpriteRenderer m_FaceRenderer;
	/// <summary>Indexed by ExpressionType; a missing entry keeps the current sprite.</summary>
	public Sprite[] m_Sprites;
	public ExpressionType m_Current = ExpressionType.Neutral;

	public void Show(ExpressionType type, Color tint)
	{
		m_Current = type;
		if(m_FaceRenderer == null)
			m_FaceRenderer = GetComponent<SpriteRenderer>();
		if(m_FaceRenderer == null)
			return;

		int i = (int)type;
		if(m_Sprites != null && i < m_Sprites.Length && m_Sprites[i] != null)
			m_FaceRenderer.sprite = m_Sprites[i];
		m_FaceRenderer.color = tint;
	}
}
