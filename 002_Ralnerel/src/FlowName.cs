/*
 * Names flow steps, from login and account checks through quests and promotions to the main scene,
 * plus defaultName and endAllFlow.
 */
using UnityEngine;

public enum FlowName
{
	defaultName,
	endAllFlow,
	optional_xml,
	login_check,
	account_info,
	point,
	permission,
	purchase_history,
	actionLog_Check,
	play_history,
	play_rotation_reward_history,
	report_data,
	quest,
	app_push_agree,
	attendance,
	platformData_setting_end,
	promotion_popup,
	promotion_bottom,
	recommend,
	pageMove,
	header_event,
	dla_main_scene,
	popup_usage_agreement
}
