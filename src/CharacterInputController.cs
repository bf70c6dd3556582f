using UnityEngine;

public class CharacterInputController : MonoBehaviour
{
}
