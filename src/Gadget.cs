using System;

[Serializable]
public class Gadget
{
    public string type;
}
