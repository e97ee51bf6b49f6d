/*
 * Static fields hold game state for the whole run; bulletsleft starts at six.
 */
using UnityEngine;

public class GameConstants
{
    public static int bulletsleft = 6;
    public static int coins;
    public static bool zombie_death;
    public static bool not_direct_death;
    public static int Score;
}
