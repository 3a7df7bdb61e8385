/* Stand-in for the one user32.dll call the controls make outside their licence check:
 * UtilFuncs.ShowWindowTopMost calls SetWindowPos. Mono's Windows Forms keep their own window
 * manager, so this answers success and leaves the showing to the control's Visible property. */

int SetWindowPos(void *hwnd, void *after, int x, int y, int cx, int cy, unsigned flags)
{
	return 1; /* TRUE */
}
