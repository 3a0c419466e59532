/*
 * Holds one static helper that shortens a number's decimals by cutting its string form.
 */
using UnityEngine;
 
public class Utils : MonoBehaviour 
{

	/// <summary>
	/// Truncates rather than rounds: 3.14159 with 2 places gives "3.14", which parses to 3.14. A
	/// string with no '.' is parsed whole, and any parse failure returns -1.
	/// </summary>
	public static double getCustomRoundedNumber(double num, int nplaces)
	{ 
		double d = -1.00;

        try 
        { 
			string s = num+"";
			int index = s.IndexOf ('.');
			int length = s.Length;

			if (index != -1) 
			{
				if ((index + (nplaces + 1)) <= length) 
				{
					d = double.Parse (s.Substring (0, index + (nplaces + 1)));
				} 
				else 
				{
					// index + (length - index) equals length, so the whole string is parsed when
					// there are fewer digits than requested.
					d = double.Parse (s.Substring (0, index + (length - index)));
				}
			} 
			else 
			{
				d = double.Parse(s);
			}
        }
        catch (System.Exception)
        {
        }
        return d;

    }
}
