using UnityEngine;

/// <summary>
/// Marks a rank row that has been shown once (NGUIRankItem adds it on its first enable).
/// </summary>
public class PositionChange : MonoBehaviour {
}
