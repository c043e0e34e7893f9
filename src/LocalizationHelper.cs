/*
 * Holds only the LanguageCode enum, whose names pair a language with an optional region using an
 * underscore, after a leading defaultCode value.
 */
using UnityEngine;

public static class LocalizationHelper
{
    #region Language codes

    public enum LanguageCode
    {
        defaultCode,
        en_GB,
        pl,
        pt_BR,
        de,
        es,
        ja,
        ko,
        ru,
        zh_cn, //simplified Chinese
        zh_tw,
        en_US  //American English
    }

    #endregion

}
