/*
 * Decides whether a pin-state string matches one of a fixed table of pin combinations. One lazily
 * created instance holds the table. IsSplit converts the string through Util.PinStringToBoolArray
 * and shifts it so each index equals a pin number. It then asks CheckSplit to test each
 * combination for an exact match.
 */
namespace CommonLibrary;

public class SplitHelper
{
    /// <summary>
    /// Created on the first read of Instance and reused for every later call.
    /// </summary>
    private static SplitHelper? _instance;
    /// <summary>
    /// Each inner list names pin numbers from 2 to 10, and a case matches only when exactly those
    /// pins are marked.
    /// </summary>
    private List<List<int>> _splitCases;

    private SplitHelper()
    {
        _splitCases = new List<List<int>>()
        {
            new List<int> { 7, 10 },
            new List<int> { 7, 9 },
            new List<int> { 8, 10 },
            new List<int> { 5, 7 },
            new List<int> { 5, 10 },
            new List<int> { 5, 7, 10 },
            new List<int> { 3, 7 },
            new List<int> { 2, 10 },
            new List<int> { 2, 7 },
            new List<int> { 3, 10 },
            new List<int> { 2, 7, 10 },
            new List<int> { 3, 7, 10 },
            new List<int> { 4, 7, 10 },
            new List<int> { 6, 7, 10 },
            new List<int> { 4, 6, 7, 10 },
            new List<int> { 4, 6, 7, 8, 10 },
            new List<int> { 4, 6, 7, 9, 10 },
            new List<int> { 3, 4, 6, 7, 10 },
            new List<int> { 2, 4, 6, 7, 10 },
            new List<int> { 2, 4, 6, 7, 8, 10 },
            new List<int> { 3, 4, 6, 7, 9, 10 },
            new List<int> { 2, 4, 10 },
            new List<int> { 2, 4, 6, 10 },
            new List<int> { 2, 8, 10 },
            new List<int> { 2, 9 },
            new List<int> { 3, 7, 9 },
            new List<int> { 3, 8 },
            new List<int> { 4, 10 },
            new List<int> { 4, 5, 7 },
            new List<int> { 4, 6, 7 },
            new List<int> { 4, 6, 8 },
            new List<int> { 4, 6, 9 },
            new List<int> { 4, 6, 10 },
            new List<int> { 4, 6, 9 },
            new List<int> { 4, 6, 8 },
            new List<int> { 4, 6 },
            new List<int> { 4, 7, 8, 10 },
            new List<int> { 4, 7, 9 },
            new List<int> { 4, 7, 10 },
            new List<int> { 4, 9 },
            new List<int> { 5, 6, 10 },
            new List<int> { 6, 7, 9, 10 },
            new List<int> { 6, 7 },
            new List<int> { 6, 8 },
            new List<int> { 2, 7, 8, 10 },
            new List<int> { 3, 7, 9, 10 }
        };
    }

    public static SplitHelper Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new SplitHelper();
            }
            return _instance;
        }
    }

    public bool IsSplit(string pinsStr)
    {
        var pins = Util.PinStringToBoolArray(pinsStr);
        var tpins = new bool[11];
        // A marked first entry (pin 1 after the shift) returns false at once, since no case lists
        // pin 1.
        if (pins[0])
        {
            return false;
        }
        // Shifts entries 0 to 9 into slots 1 to 10 so that indexes match pin numbers, and slot 0
        // stays false; the source needs at least ten entries.
        Array.Copy(pins, 0, tpins, 1, 10);

        foreach (var sc in _splitCases)
        {
            // if any of the split cases match, return true.
            if (CheckSplit(sc, tpins))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns true only when every listed pin is marked and every other slot is unmarked. For
    /// example, marked pins 7 and 10 match {7, 10}, but adding pin 4 fails that case and matches
    /// {4, 7, 10} instead.
    /// </summary>
    private bool CheckSplit(List<int> testPins, bool[] pins)
    {
        var checkPins = new List<int> { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };
        foreach (var tp in testPins)
        {
            if (!pins[tp])
            {
                return false;
            }
            // Removing each tested pin leaves exactly the slots that must all be unmarked.
            checkPins.RemoveAt(checkPins.IndexOf(tp));
        }
        foreach (var cp in checkPins)
        {
            if (pins[cp])
            {
                return false;
            }
        }
        return true;
    }
}
