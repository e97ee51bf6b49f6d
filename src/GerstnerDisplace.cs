/*
 * Adds nothing to Displace and inherits its shader keyword toggling unchanged.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(WaterBase))]
public class GerstnerDisplace : Displace 
{
}
