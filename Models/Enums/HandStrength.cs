/*
 * Three hand-strength levels; as an int, Hard is 0 and Weak is 2.
 */
namespace Models.Enums
{
    public enum HandStrength : int { Hard, Medium, Weak }
}
