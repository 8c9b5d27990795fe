/*
 * Holds a swipe vector and a time value and converts them to and from a 12-character string with
 * one char per byte. ToSendableString writes x, y and time as four-byte floats at offsets 0, 4 and
 * 8, in BitConverter's machine byte order. FromString casts each char back to a byte and reads the
 * same offsets.
 */
using System;
using System.Text;
using UnityEngine;

public class SwipeInfo
{
    
    #region Variables
    
    private Vector2 vector;
    private float time;
    
    #endregion
    
    #region Constructors
    
    public SwipeInfo(Vector2 vector, float time)
    {
        this.vector = vector;
        this.time   = time;
    }

    public SwipeInfo(float vectorX, float vectorY, float time)
    {
        vector     = new Vector2(vectorX, vectorY);
        this.time  = time;
    }
 
    public static SwipeInfo FromString(string swipeString)
    {
        var byteData = new byte[swipeString.Length];
        for (int i = 0; i < swipeString.Length; i++)
        {
            byteData[i] = (byte)swipeString[i];
        }
        // Input shorter than 12 characters makes BitConverter throw, because each read needs four
        // bytes.
        return new SwipeInfo(BitConverter.ToSingle(byteData, 0),
                             BitConverter.ToSingle(byteData, 4),
                             BitConverter.ToSingle(byteData, 8));
    }
    
    #endregion
    
    #region Methods

    public string ToSendableString( )
    {
        var byteData = new byte[12];

        BitConverter.GetBytes(vector.x).CopyTo(byteData, 0);
        BitConverter.GetBytes(vector.y).CopyTo(byteData, 4);
        BitConverter.GetBytes(time).CopyTo(byteData, 8);

        var chars = new char[byteData.Length];
        for (int i = 0; i < byteData.Length; i++)
        {
            chars[i] = (char)byteData[i];
        }
        return new string(chars);
    }

    public override string ToString( )
    {
        return "[SwipeInfo] (" + vector.x + "," + vector.y + ") in " + time;
    }
    
    #endregion
}
