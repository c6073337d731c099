/*
 * Provides null-safe string checks through a lazily created singleton, which GameAPI uses for
 * argument checks and scene-name matching.
 */
using UnityEngine;
using System;

public class StringAPI {
    public StringAPI() {
    }

    private static StringAPI instance = null;
    public static StringAPI Instance {
        get {
            if (instance == null) {
                instance = new StringAPI();
            }
            return instance;
        }
    }

    public bool isEmpty(string pString) {
        if (string.IsNullOrEmpty(pString)) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns false if either string is null or empty, so two nulls are not equal. Otherwise
    /// "HomeScene" and "homescene" pass the length check and the ordinal ignore-case compare,
    /// giving true.
    /// </summary>
    public bool equalIgnoreCase(string strA, string strB) {
        if (isEmpty(strA)) {
            return false;
        }
        if (isEmpty(strB)) {
            return false;
        }
        if (strA.Length == strB.Length && String.Compare(strA, strB, StringComparison.OrdinalIgnoreCase) == 0) {
            return true;
        }
        return false;
    }
}
