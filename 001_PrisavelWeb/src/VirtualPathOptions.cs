/*
 * Bit flags combined with |: AllowAllPath (28) equals AllowAbsolutePath 4 + AllowAppRelativePath 8
 * + AllowRelativePath 16.
 */
using System;

namespace Prisavel.Web
{
    [FlagsAttribute]
    public enum VirtualPathOptions
    {
        AllowAbsolutePath = 4,
        AllowAllPath = 28,
        AllowAppRelativePath = 8,
        AllowNull = 1,
        AllowRelativePath = 16,
        EnsureTrailingSlash = 2,
        FailIfMalformed = 32,
    }
}
