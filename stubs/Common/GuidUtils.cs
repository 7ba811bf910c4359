// Stand-in for the maker's Guid helper: the same string always gives the same Guid (MD5 of its UTF-8 bytes).
using System;
using System.Security.Cryptography;
using System.Text;

namespace GALREVAN.Framework.Common;

public static class GuidUtils
{
    public static Guid GenerateGuidFromString(string value)
    {
        return new Guid(MD5.HashData(Encoding.UTF8.GetBytes(value)));
    }
}
