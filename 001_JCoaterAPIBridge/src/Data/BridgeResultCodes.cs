/*
 * Outcome codes written to the PLC beside each recipe, starting at 1.
 */
namespace JCoaterAPIBridge.Data
{
    public enum BridgeResultCodes
    {
        Success = 1,
        ApiError = 2,
        WrongArguments = 3,
        EmptyResponse = 4
    }
}
