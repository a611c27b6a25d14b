/*
 * Declares a parameterless validation method that returns nothing.
 */
namespace LorbeRio.Common.Lib.Misc
{
    public interface IValidateable
    {
        void Validate();
    }
}
