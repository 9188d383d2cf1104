using System;
using UnityEngine;

//게임 페이즈
[Serializable]
public class GameStageInfo
{
    /// <summary>
    /// Serializable lets Unity save these fields and show them in the Inspector.
    /// </summary>
    public GameMapType gameMapType; // 스테이지 번호.
    public InGameState nowGameState; // 현재 게임 상태.
    public InGameUiState nowInGameUiState; // 현재 게임 UI 상태.
}
