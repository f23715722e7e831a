// Stand-in for IRQASVRLib.IrqaUserValidation (IRQA server COM type library): how the server checks a
// user; the codes are the ones the Talraria dialog lists.
namespace IRQASVRLib
{
    public enum IrqaUserValidation
    {
        vsrTalrariaRequirements = 1,
        vsrWindowsDomain = 2,
        vsrActiveDirectory = 3,
        vsrLDAP = 4
    }
}
