/*
 * Two named directions, vertical and horizontal, with no other members.
 */
using UnityEngine;

enum VibrateType
{
  VERTICAL,
  HORIZONTAL,

}
