/*
 * Shows a standard message box centered over its owner window. The static Show makes a private
 * instance, and the instance Show installs a thread-local CBT hook and then opens the box. The
 * hook callback moves the box on its first activation and then removes itself, using the hook
 * handle stored in a field both methods share.
 */
using System;
using System.Windows.Forms;

public class CustomMessageBox
{
    private const int WH_CBT = 5;

    private IWin32Window m_ownerWindow;
    /// <summary>
    /// A fresh instance per call ties each hook handle to one box. The owner must not be null,
    /// because its Handle is read both when the hook is installed and inside the callback.
    /// </summary>
    static public DialogResult Show(IWin32Window owner, string messageBoxText, string caption, MessageBoxButtons button, MessageBoxIcon icon)
    {
        CustomMessageBox msgBox = new CustomMessageBox(owner);
        return msgBox.Show(messageBoxText, caption, button, icon);
    }

    private IntPtr m_hHook = IntPtr.Zero;


    private CustomMessageBox(IWin32Window window)
    {
        m_ownerWindow = window;
    }


    private DialogResult Show(string messageBoxText, string caption,  MessageBoxButtons button, MessageBoxIcon icon)
    {
        IntPtr hInstance = WinAPI.GetWindowLong(m_ownerWindow.Handle, WinAPI.GWL_HINSTANCE);
        IntPtr threadId = WinAPI.GetCurrentThreadId();
        // The hook must be installed before MessageBox.Show, because it is only thread-local and
        // must already exist when the box window is created.
        // The delegate is kept alive until the box closes, so the native hook never calls a
        // collected callback.
        WinAPI.HOOKPROC hookProc = new WinAPI.HOOKPROC(HookProc);
        m_hHook = WinAPI.SetWindowsHookEx(WH_CBT, hookProc, hInstance, threadId);

        DialogResult result = MessageBox.Show(m_ownerWindow, messageBoxText, caption, button, icon);
        GC.KeepAlive(hookProc);
        return result;
    }


    private IntPtr HookProc(int nCode, IntPtr wParam, IntPtr lParam)
    {
        if (nCode == WinAPI.HCBT_ACTIVATE)
        {
            WinAPI.RECT ownerRect;
            WinAPI.RECT childRect;
            WinAPI.GetWindowRect(m_ownerWindow.Handle, out ownerRect);
            // On activation, wParam is the box's window handle. For example, an owner spanning x
            // 100 to 500 has center 300, so a box 200 wide gets newX 200, and y is worked out the
            // same way.
            WinAPI.GetWindowRect(wParam, out childRect);

            int childWidth = childRect.Right - childRect.Left;
            int childHeight = childRect.Bottom - childRect.Top;

            int ownerCenterX = ownerRect.Left + (ownerRect.Right - ownerRect.Left) / 2;
            int ownerCenterY = ownerRect.Top + (ownerRect.Bottom - ownerRect.Top) / 2;
            int newX = ownerCenterX - childWidth / 2;
            int newY = ownerCenterY - childHeight / 2;

            WinAPI.SetWindowPos(wParam, 0, newX, newY, 0, 0, WinAPI.SWP_NOSIZE | WinAPI.SWP_NOZORDER | WinAPI.SWP_NOACTIVATE);

            IntPtr retVal = WinAPI.CallNextHookEx(m_hHook, nCode, wParam, lParam);
            // Unhooking after the first activation leaves later activations on this thread
            // unmoved.
            WinAPI.UnhookWindowsHookEx(m_hHook);
            m_hHook = IntPtr.Zero;

            return retVal;
        }

        return WinAPI.CallNextHookEx(m_hHook, nCode, wParam, lParam);
    }
}
