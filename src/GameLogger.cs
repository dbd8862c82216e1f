/*
 * Sends game log output to the Unity console at three severities (plain messages, warnings and
 * errors) through many static methods whose bodies differ only in which Debug method they call.
 * Three development methods carry ConditionalAttribute keyed on the SB_DEVELOP constant, so the
 * compiler removes calls to them unless that symbol is defined where the call is compiled. All
 * other methods log in every build. The class holds no state, and calls need no particular order.
 * Both System.Diagnostics (for Conditional) and UnityEngine define a Debug type, so the alias
 * below pins Debug to the Unity one.
 */
using System;
using System.Diagnostics;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class GameLogger
{
    #region Public Static functions

    /// <summary>
    /// When SB_DEVELOP is not defined at the call site, the whole call disappears, including
    /// evaluation of its argument. String concatenation written inside the call then costs nothing
    /// in such builds, but side effects in the argument also never run.
    /// </summary>
    [Conditional(DevelopSymbol)]
    public static void LogDevelopmentWarning(String message)
    {
        Debug.LogWarning(message);
    }

    [Conditional(DevelopSymbol)]
    public static void LogDevelopmentMessage(String message)
    {
        Debug.Log(message);
    }

    /// <summary>
    /// Object overload of the development message; a string argument still binds to the string
    /// overload above. Debug.Log formats the object itself.
    /// </summary>
    [Conditional(DevelopSymbol)]
    public static void LogDevelopmentMessage(object obj)
    {
        Debug.Log(obj);
    }

    /// <summary>
    /// These numbered text methods have no Conditional attribute, so they log in every build. Their
    /// bodies are identical, so which number a caller picks does not change the output.
    /// </summary>
    public static void LogTextMessage01(String message)
    {
        Debug.Log(message);
    }

    public static void LogTextMessage02(String message)
    {
        Debug.Log(message);
    }

    public static void LogTextMessage03(String message)
    {
        Debug.Log(message);
    }

    public static void LogTextMessage05(String message)
    {
        Debug.Log(message);
    }

    public static void LogTextMessage04(string message)
    {
        Debug.Log(message);
    }

    public static void LogTextMessage06(string message)
    {
        Debug.Log(message);
    }

    public static void LogTextMessage07(string message)
    {
        Debug.Log(message);
    }

    public static void LogTextMessage08(string message)
    {
        Debug.Log(message);
    }

    public static void LogTextMessage09(string message)
    {
        Debug.Log(message);
    }

    public static void LogTextMessage10(string message)
    {
        Debug.Log(message);
    }

    public static void LogTextMessage11(string message)
    {
        Debug.Log(message);
    }

    /// <summary>
    /// Object variants hand the object straight to Debug.Log without converting it first. Their
    /// numeric suffixes are not in order in the file, so search by full name.
    /// </summary>
    public static void LogObjectMessage01(object obj)
    {
        Debug.Log(obj);
    }

    public static void LogObjectMessage02(object obj)
    {
        Debug.Log(obj);
    }

    public static void LogObjectMessage12(object obj)
    {
        Debug.Log(obj);
    }

    public static void LogObjectMessage03(object obj)
    {
        Debug.Log(obj);
    }

    public static void LogObjectMessage10(object obj)
    {
        Debug.Log(obj);
    }

    public static void LogObjectMessage09(object obj)
    {
        Debug.Log(obj);
    }

    public static void LogObjectMessage11(object obj)
    {
        Debug.Log(obj);
    }

    public static void LogObjectMessage06(object obj)
    {
        Debug.Log(obj);
    }

    public static void LogObjectMessage08(object obj)
    {
        Debug.Log(obj);
    }

    public static void LogObjectMessage05(object obj)
    {
        Debug.Log(obj);
    }

    public static void LogObjectMessage07(object obj)
    {
        Debug.Log(obj);
    }

    public static void LogObjectMessage04(object obj)
    {
        Debug.Log(obj);
    }

    public static void LogObjectMessage14(object obj)
    {
        Debug.Log(obj);
    }

    public static void LogObjectMessage13(object obj)
    {
        Debug.Log(obj);
    }

    /// <summary>
    /// Warning variants go to Debug.LogWarning and show with warning severity in the console.
    /// </summary>
    public static void LogWarningMessage01(string message)
    {
        Debug.LogWarning(message);
    }

    public static void LogWarningMessage04(string message)
    {
        Debug.LogWarning(message);
    }

    public static void LogWarningMessage02(string message)
    {
        Debug.LogWarning(message);
    }

    public static void LogWarningMessage08(string message)
    {
        Debug.LogWarning(message);
    }

    public static void LogWarningMessage09(string message)
    {
        Debug.LogWarning(message);
    }

    public static void LogWarningMessage07(string message)
    {
        Debug.LogWarning(message);
    }

    public static void LogWarningMessage03(String message)
    {
        Debug.LogWarning(message);
    }

    public static void LogWarningMessage05(string message)
    {
        Debug.LogWarning(message);
    }

    public static void LogWarningMessage06(string message)
    {
        Debug.LogWarning(message);
    }

    public static void LogWarningMessage10(string message)
    {
        Debug.LogWarning(message);
    }

    /// <summary>
    /// Error methods call Debug.LogError and are interleaved with the warning methods. Check the
    /// called Debug method, not just the position, before editing one.
    /// </summary>
    public static void LogErrorMessage04(String message)
    {
        Debug.LogError(message);
    }

    public static void LogWarningMessage11(String message)
    {
        Debug.LogWarning(message);
    }

    public static void LogErrorMessage01(String message)
    {
        Debug.LogError(message);
    }

    public static void LogErrorMessage05(String message)
    {
        Debug.LogError(message);
    }

    public static void LogWarningMessage13(String message)
    {
        Debug.LogWarning(message);
    }

    public static void LogErrorMessage03(String message)
    {
        Debug.LogError(message);
    }

    public static void LogErrorMessage02(string message)
    {
        Debug.LogError(message);
    }

    public static void LogErrorMessage09(string message)
    {
        Debug.LogError(message);
    }

    public static void LogErrorMessage14(string message)
    {
        Debug.LogError(message);
    }

    public static void LogWarningMessage12(string message)
    {
        Debug.LogWarning(message);
    }

    public static void LogErrorMessage07(string message)
    {
        Debug.LogError(message);
    }

    public static void LogErrorMessage08(String message)
    {
        Debug.LogError(message);
    }

    public static void LogErrorMessage10(String message)
    {
        Debug.LogError(message);
    }

    public static void LogErrorMessage12(string message)
    {
        Debug.LogError(message);
    }

    public static void LogErrorMessage13(String message)
    {
        Debug.LogError(message);
    }

    public static void LogErrorMessage06(string message)
    {
        Debug.LogError(message);
    }

    public static void LogErrorMessage11(string message)
    {
        Debug.LogError(message);
    }

    public static void LogErrorMessage15(string message)
    {
        Debug.LogError(message);
    }
    #endregion

    #region Private data

    /// <summary>
    /// This must be a compile-time constant to be usable as an attribute argument. It must match
    /// the project's define symbol exactly, because symbol names are case-sensitive.
    /// </summary>
    private const String DevelopSymbol = "SB_DEVELOP";

    #endregion
}
