/*
 * Holds a global demo flag, false by default, and an empty Start.
 */
using System;

public static class Demoday
{
    
    [NonSerialized]
    public static bool demo = false;
    
    public static void Start () 
    {
    }
    
}
