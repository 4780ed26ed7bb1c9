/*
 * Keeps the gained XP in one static field that every script shares.
 */
using UnityEngine;

public class GamePlayManager : MonoBehaviour
{
    public static int GainedXp;
}
