/*
 * Names the flight maneuvers, with None meaning no maneuver.
 */
using UnityEngine;

public enum  Maneuver_enum  {None,Infinity,Sat,Heli,Misty,Wingover,Looping}
