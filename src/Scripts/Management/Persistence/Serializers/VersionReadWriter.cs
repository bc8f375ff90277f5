/*
 * Builds and parses the version line written at the top of save files.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Management.Persistence.Serializers
{
    public static class VersionReadWriter
    {
        private const string versionHeader = "ver=";

        public static string ComposeFullVersionString()
        {
            return versionHeader + Application.version;
        }

        public static string ReadVersionNumber(string fullVersionHeader)
        {
            // A line without the header yields an empty version. Otherwise every occurrence of the
            // header is removed, so "ver=1.2" gives "1.2".
            if (!fullVersionHeader.Contains(versionHeader))
            {
                return string.Empty;
            }

            return fullVersionHeader.Replace(versionHeader, string.Empty);

        }
    }
}
