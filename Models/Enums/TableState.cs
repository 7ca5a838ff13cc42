/*
 * Betting rounds in play order, from PreFlop 0 to River 3.
 */
namespace Models.Enums
{
    public enum TableState :int
    {
        PreFlop,PostFlop, Turn, River
    }
}
