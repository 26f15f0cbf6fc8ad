/*
 * Message box for the player's current task. OnOpen fetches the current TaskDataItem from
 * TaskDataModule and fills in the title, description, reward, task number and progress slider.
 * Claim is enabled only when progress has reached the requirement. While open, it listens for
 * "OnTaskIDChange" to refresh the slider. Claiming grants the reward at most once, marks the task
 * complete, logs it and closes the message box.
 */
using UnityEngine;
using UnityEngine.UI;

public class TaskInfoView : MessageBoxBase
{
    Text lblTaskIndex;
    public TaskInfoView ()
    {
    }

    Text lblTitle;
    Text lblDes;
    Slider sldTask;
    Text lblRewardValue;
    Image picRewardGoldIcon;
    Button btnClaim;

    protected override void InitView ()
    {
        base.InitView ();
        MessageType = MessageBoxViewType.TaskInfo;
        lblTaskIndex = GameTools.FindComponent<Text> (this.transform, "GameObject/Root/picTaskIndexBg/picTaskIndexBg/lblTaskIndex");
        lblTitle = GameTools.FindComponent<Text> (this.transform, "GameObject/Root/lblTitle");
        lblDes = GameTools.FindComponent<Text> (this.transform, "GameObject/Root/lblDes");
        lblRewardValue = GameTools.FindComponent<Text> (this.transform, "GameObject/Root/lblRewardValue");
        sldTask = GameTools.FindComponent<Slider> (this.transform, "GameObject/Root/Slider");
        picRewardGoldIcon = GameTools.FindComponent<Image> (this.transform, "GameObject/Root/picRewardGoldIcon");
        btnClaim = GameTools.FindComponent<Button> (this.transform, "GameObject/Root/btnClaim");
    }

    protected override void RegisterEvent ()
    {
        base.RegisterEvent ();

        btnClaim.onClick.AddListener (OnBtnClaimClick);
    }

    protected override void CancelEvent ()
    {
        base.CancelEvent ();
        // RemoveAllListeners clears every listener on Claim, not just OnBtnClaimClick.
        btnClaim.onClick.RemoveAllListeners ();
    }

    TaskDataItem taskData;

    public override void OnOpen (params object[] value)
    {
        base.OnOpen (value);
        EventDispatcher.Instance.AddListenerTrigger ("OnTaskIDChange", OnTaskChange);
        taskData = DataModuleManger.Instance.GetDataModule<TaskDataModule> ().GetNowTaskData ();
        lblDes.text = taskData.Data.Des;
        lblRewardValue.text = string.Format ("Reward:{0}", taskData.Data.Reward);
        picRewardGoldIcon.sprite = ResourceManager.Load<Sprite> ("Texture/" + GameTools.GetIconNameByRewardType (taskData.TaskRewardType));
        lblTaskIndex.text = string.Format ("#{0}", Singletons<PlayerInfo>.Instance.NowTaskID);
        // The float cast makes this a fractional ratio. For example, 3 of 10 gives 0.3. Progress
        // above the requirement shows a full slider, because the Slider clamps to its range.
        sldTask.value = (float)taskData.NowProgress / taskData.Data.TaskRequired;
        lblTitle.text = taskData.Data.Name;
        // Only the initial state is set here. OnBtnClaimClick checks the progress again itself.
        btnClaim.interactable = taskData.NowProgress >= taskData.Data.TaskRequired;
    }

    public override void OnClose ()
    {
        base.OnClose ();
        EventDispatcher.Instance.RemoveListenerTrigger ("OnTaskIDChange", OnTaskChange);
    }

    void OnBtnClaimClick ()
    {
        PlaySoundManager.PlayButtonSound ();
        // IsComplete blocks a second grant for the same task. The box closes whether or not
        // anything was granted.
        if (taskData.NowProgress >= taskData.Data.TaskRequired && !taskData.IsComplete) {
            GameTools.SetValueByRewardType (taskData.TaskRewardType, taskData.RewardValue, TipType.Main);
            taskData.IsComplete = true;

            SDKManager.LogQuest (taskData.Data.ID, QuestStatus.START, ZALBEDORPoint.TaskCompleteCount);
            SDKManager.LogByFlurry (ZALBEDORPoint.TaskCompleteCount, taskData.Data.ID.ToString ());
            SDKManager.LogByBranch (ZALBEDORPoint.TaskCompleteCount, taskData.Data.ID.ToString ());
        }
        ViewManager.Instance.CloseView<MessageBoxView> ();
    }

    /// <summary>
    /// Only the slider is updated, using the taskData fetched at open. The button state and the
    /// texts stay as OnOpen set them.
    /// </summary>
    void OnTaskChange (object value)
    {
        if (taskData != null) {
            sldTask.value = (float)taskData.NowProgress / taskData.Data.TaskRequired;
        }
    }
}
