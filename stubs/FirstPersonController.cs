// Stand-ins for Unity's first-person controller: src/ only switches them on and off.
using UnityEngine;

public class FPSInputController : MonoBehaviour {}
public class CharacterMotor : MonoBehaviour {}
