/*
 * Kinds of database command; CommonTrn fills result tables only for Select and runs every other
 * value as a non-query.
 */
namespace Taldavia.Fx.Enum
{
    public enum CommandCRUDType
    {
        Select,
        Insert,
        Update,
        Delete,
        Modify
    }
}
