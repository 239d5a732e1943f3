/*
 * Declares a data class that has no members and nothing to do.
 */
namespace ZallaLor.Common.Data;

public class User
{
}
