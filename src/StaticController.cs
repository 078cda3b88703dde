/*
 * Keeps game-wide counts of kills by enemy type, escapes and score. Every field is static, so the
 * properties of each instance read and write the same shared values, and nothing here resets them.
 */
using UnityEngine;

public class StaticController  {

    /// <summary>
    /// Only peasants has an initializer, but the other static ints also start at 0.
    /// </summary>
    private static int peasants = 0;
    private static int knights;
    private static int archers;
    private static int fenris;
    private static int cows;
    private static int escaped;
    private static int score;

    public int Peasants {
        get{
            return peasants;
        }
        set {
            peasants = value;
        }
    }

    public int Knights
    {
        get
        {
            return knights;
        }
        set
        {
            knights = value;
        }
    }

    public int Archers
    {
        get
        {
            return archers;
        }
        set
        {
            archers = value;
        }
    }

    public int Fenris
    {
        get
        {
            return fenris;
        }
        set
        {
            fenris = value;
        }
    }

    public int Cows
    {
        get
        {
            return cows;
        }
        set
        {
            cows = value;
        }
    }

    public int Escaped
    {
        get
        {
            return escaped;
        }
        set
        {
            escaped = value;
        }
    }

    public int Score
    {
        get
        {
            return score;
        }
        set
        {
            score = value;
        }
    }
}
