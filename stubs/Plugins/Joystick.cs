// Stand-in for the touch-pad joystick script of the engine's mobile assets, which can't be had here.
// 001 WorldMap only declares two of them as inspector fields.
using UnityEngine;

public class Joystick : MonoBehaviour
{
}
