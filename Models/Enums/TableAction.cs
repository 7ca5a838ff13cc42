/*
 * Table actions, numbered 0 for Check through 4 for Raise.
 */
namespace Models.Enums
{
    public enum TableAction :int
    {
        Check,Call,Fold,Bet,Raise
    }
}
