/*
 * Names image codes with explicit consecutive values from 0 through 20, so reordering the lines
 * keeps each member's number, while editing a value changes what that number means.
 */
using UnityEngine;
using System;
using P31RestKit;
using P31SimpleJsonForCS;
using DG.Tweening;
using Coffee.UIEffectInternal;

[Flags] public enum ImgNameCode
{
    ms_write = 0,
    ms_kidadd = 1,
    ms_kidwrite = 2,
    ms_ep = 3,
    ms_event = 4,
    ms_checkin = 5,
    ms_sns = 6,
    ms_buy = 7,
    ms_card = 8,
    ms_lv1report = 9,
    ms_lv2report = 10,
    ms_lv3report = 11,
    ms_lv4report = 12,
    ms_playtime = 13,
    ms_noplay = 14,
    ms_novoca = 15,
    ms_rank = 16,
    ms_dla1 = 17,
    ms_dla2 = 18,
    ms_dla3 = 19,
    ms_obbevo = 20,
}
