/*
 * Holds a shared static window reference and an expire flag.
 */
using System;
using System.Windows;

namespace LorneVex
{
    public static class ConfigClass
    {
        public static Window win;
        public static Boolean expire = false;
    }
}
