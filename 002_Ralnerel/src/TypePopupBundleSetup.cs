using UnityEngine;

    /// <summary>
    /// Chooses which bundle layout a popup loads: page modal, common popup or toast.
    /// </summary>
    public enum TypePopupBundleSetup
    {
        PageModal,              //아동모드 페이지
        Popup,                  //공통 애드 툴 팝업
        Toast                   //토스트 팝업
    }
