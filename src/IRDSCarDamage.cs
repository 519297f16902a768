/*
 * Holds the per-car disableDamage flag, which the menu's setting sets on the player's car.
 */
using UnityEngine;

public class IRDSCarDamage : MonoBehaviour
{
    public bool disableDamage = false;
}
