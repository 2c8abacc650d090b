/*
 * Four-member enum E_lafm_side, valued 0 to 3 in declared order.
 */
using UnityEngine;

public enum E_lafm_side{Left_right, Right_left, Down_up, Up_down};
