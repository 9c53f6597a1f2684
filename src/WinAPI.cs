/*
 * Declares the user32 and kernel32 entry points, constants, hook delegate and rectangle struct
 * needed to install a thread-local hook, react when a window is activated, read its rectangle and
 * move it, then remove the hook.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>
/// user32/kernel32 の宣言 (CustomMessageBox の中央寄せフック用)
/// </summary>
public static class WinAPI
{
    public const int GWL_HINSTANCE = -6;
    public const int HCBT_ACTIVATE = 5;
    /// <summary>
    /// Bit flags for SetWindowPos; with all three combined only X and Y take effect, so the window
    /// keeps its size, stacking order and activation.
    /// </summary>
    public const uint SWP_NOSIZE = 0x0001;
    public const uint SWP_NOZORDER = 0x0004;
    public const uint SWP_NOACTIVATE = 0x0010;

    public delegate IntPtr HOOKPROC(int nCode, IntPtr wParam, IntPtr lParam);

    /// <summary>
    /// Sequential layout keeps the four ints in the order the native RECT has, so GetWindowRect can
    /// fill it through the out parameter.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
    }

    [DllImport("user32.dll")]
    public static extern IntPtr GetWindowLong(IntPtr hWnd, int nIndex);

    [DllImport("kernel32.dll")]
    public static extern IntPtr GetCurrentThreadId();

    [DllImport("user32.dll")]
    public static extern IntPtr SetWindowsHookEx(int idHook, HOOKPROC lpfn, IntPtr hInstance, IntPtr threadId);

    [DllImport("user32.dll")]
    public static extern IntPtr CallNextHookEx(IntPtr hHook, int nCode, IntPtr wParam, IntPtr lParam);

    [DllImport("user32.dll")]
    public static extern bool UnhookWindowsHookEx(IntPtr hHook);

    [DllImport("user32.dll")]
    public static extern bool GetWindowRect(IntPtr hWnd, out RECT lpRect);

    [DllImport("user32.dll")]
    public static extern bool SetWindowPos(IntPtr hWnd, int hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);
}
