/*
 * Splits a string into tokens separated by any character from a delimiter set, reading left to
 * right with a cursor that hasMoreTokens and nextToken move forward. Runs of delimiters are
 * skipped as one, so "a,,b" with "," yields "a" then "b" and no empty token.
 */
using System;

public class StringTokenizer
{
    private int currentPosition;
    private int maxPosition;
    private string text;
    private string delimiters;

    public StringTokenizer(string text, string delimiters)
    {
        this.text = text;
        this.delimiters = delimiters;
        currentPosition = 0;
        maxPosition = text.Length;
    }

    void skipDelimiters()
    {
        while ((currentPosition < maxPosition) && (delimiters.IndexOf(text[currentPosition]) >= 0))
           {
              currentPosition++;
           }
    }

    public bool hasMoreTokens()
    {
        // Moving past delimiters here means a following nextToken starts directly on a token
        // character.
        skipDelimiters();
        return currentPosition < maxPosition;
    }

    public string nextToken()
    {
        skipDelimiters();

        int start = currentPosition;
        while ((currentPosition < maxPosition) && (delimiters.IndexOf(text[currentPosition]) < 0))
        {
            currentPosition++;
        }

        if ((start == currentPosition) && (delimiters.IndexOf(text[currentPosition]) >= 0))
        {
            currentPosition++;
        }

        return text.Substring(start, currentPosition - start);
    }

    /// <summary>
    /// Walks a local copy of the cursor, so counting leaves the position unchanged; the result is
    /// the tokens still ahead, e.g. 1 once "a" has been taken from "a,,b".
    /// </summary>
    public int countTokens()
    {
        int count = 0;
        int currpos = currentPosition;

        while (currpos < maxPosition) {
            // skip delimiters
            while ((currpos < maxPosition) && (delimiters.IndexOf(text[currpos]) >= 0))
               {
                  currpos++;
               }

            if (currpos >= maxPosition)
            {
                break;
            }

            int start = currpos;
            while ((currpos < maxPosition) && (delimiters.IndexOf(text[currpos]) < 0))
               {
                  currpos++;
               }

            if ((start == currpos) && (delimiters.IndexOf(text[currpos]) >= 0))
            {
                currpos++;
            }
            count++;
        }

        return count;
    }
}
