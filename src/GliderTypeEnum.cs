/*
 * Lists the glider types, from acro wings to the paramotor.
 */
using UnityEngine;

public enum GliderTypeEnum  {Acro,Freestyle,Normal,XC,Paramotor}
