// Stand-ins for the outside kits that the scripts use: the FPS kit's AI, input, weapon and player control, a look-at
// script and the water package. Only the members that src/ calls; the kits' own behaviour is not rebuilt.
using UnityEngine;

public class AI : MonoBehaviour
{
    public float attackRange, shootRange;
    public bool huntPlayer;
    public int factionNum;
}

public class InputControl : MonoBehaviour
{
    public bool selectWeap1Press, selectWeap2Press, selectWeap3Press, selectWeap4Press, selectWeap5Press, selectWeap6Press, selectWeap7Press;
}

public class WeaponBehavior : MonoBehaviour
{
    public int ammo, maxAmmo;
    public bool training;
}

public class PlayerControl : MonoBehaviour
{
    public bool climbing, swimming;
    public void Climbing() => climbing = true;
    public void NoClimbing() => climbing = false;
    public void Swimming() => swimming = true;
    public void NoSwimming() => swimming = false;
}

public class LookAt : MonoBehaviour { }
public class WaterBase : MonoBehaviour { }
