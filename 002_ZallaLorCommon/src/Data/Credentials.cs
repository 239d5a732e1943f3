/*
 * Declares a data class that has no members and no behavior.
 */
namespace ZallaLor.Common.Data;

public class Credentials
{
}
