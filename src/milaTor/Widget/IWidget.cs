/*
 * Declares the contract for a UI panel identified by a WidgetName, with active and pool-on-load
 * flags plus init, show, hide, update and destroy calls. Show and Hide play a tween unless false
 * is passed.
 */
using UnityEngine;
namespace milaTor.Widget
{
    public interface IWidget
    {

        /// <summary>
        /// 介面辨識用的ID
        /// </summary>
        WidgetName Id { set; get; }
        /// <summary>
        /// 此介面目前是否為啟用狀態
        /// </summary>
        bool IsActive { set; get; }
        /// <summary>
        /// 此介面是否於讀取資源時直接一併常駐，不需要時在選擇性手動關閉
        /// </summary>
        bool IsPoolOnLoad { set; get; }

        void Init();
        void Show(bool IsPlayTween = true);
        void Hide(bool IsPlayTween = true);
        void UpdateWidget();
        void DestroyWidget();
    }
    /// <summary>
    /// Each value names one panel id. Values are implicit from zero, so reordering or inserting
    /// members changes their numbers.
    /// </summary>
    public enum WidgetName
    {
        TopBar,
        ShopPanle,
        SettingPanel,
        DailyPanel,
        LevelSelectPanel,
        FirstPuechasePanel,
        FirstPuechaseTipPanel,
        StuntPanel,
        SubmitPanel,
        HighScorePanel,
        GeneraLeaderBoardPanel,
        ModesSelectPanel,
        DialogPanel,
        AchievementPanel,
        ScenePanel,

    }

}
