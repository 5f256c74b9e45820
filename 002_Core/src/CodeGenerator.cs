/*
 * Builds operation codes of the form PREFIX-yyMMdd-XXXX. The date comes from local time, and the
 * four characters are drawn from a 32-symbol alphabet using a cryptographic generator.
 */
using System;
using System.Linq;
using System.Security.Cryptography;

namespace Core;

public static class CodeGenerator
{
    public static string GenerateCode(OperationTypeCode typeCode, string customPattern = null)
    {
        string random = new string((from _ in Enumerable.Range(0, 4)
            select "ABCDEFGHJKLMNPQRSTUVWXYZ23456789"[GetSecureRandom("ABCDEFGHJKLMNPQRSTUVWXYZ23456789".Length)]).ToArray());
        return $"{GeneratePrefix(typeCode, customPattern)}-{DateTime.Now:yyMMdd}-{random}";
    }

    private static string GeneratePrefix(OperationTypeCode typeCode, string customPattern = null)
    {
        if (!string.IsNullOrWhiteSpace(customPattern))
        {
            // A non-blank custom pattern replaces the prefix entirely, whatever the type code is.
            return customPattern;
        }
        return typeCode switch
        {
            OperationTypeCode.Info => "INF",
            OperationTypeCode.Warn => "WRN",
            OperationTypeCode.Error => "ERR",
            _ => "UNK",
        };
    }

    private static int GetSecureRandom(int maxExclusive)
    {
        using RandomNumberGenerator rng = RandomNumberGenerator.Create();
        byte[] bytes = new byte[16];
        // Rejection sampling keeps the modulo unbiased. For 32 symbols, the limit is 4294967295 -
        // 31 = 4294967264, so the 32 top values are redrawn and each symbol stays equally likely.
        uint limit = uint.MaxValue - uint.MaxValue % (uint)maxExclusive;
        uint num;
        do
        {
            rng.GetBytes(bytes);
            // Only the first four of the sixteen bytes are used.
            num = BitConverter.ToUInt32(bytes, 0);
        }
        while (num >= limit);
        return (int)(num % (ulong)maxExclusive);
    }
}
