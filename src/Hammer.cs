using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player.
/// </summary>
public class Hammer : MonoBehaviour
{
    public List<Gadget> gadgets = new List<Gadget>();

    void Awake()
    {
        Scripts.hammer = this;
    }
}
