using UnityEngine;
/// <summary>
/// Nomal is the default value and means the standard popup.
/// </summary>
public enum PopupType
{
    Nomal, // 기존 팝업 타입
    BottomUp // 아래서 팝업 올라오는 타입
}
