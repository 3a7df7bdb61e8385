/* Stand-in for the Desktop Window Manager API (dwmapi.dll) of Windows, which Linux lacks.
 * DwmIsCompositionEnabled answers that desktop composition is on, as on every current Windows;
 * Office2007Form then keeps the normal window frame. */

int DwmIsCompositionEnabled(int *enabled)
{
	/* The managed side passes a 4-byte Win32 BOOL. */
	*enabled = 1;
	return 0; /* S_OK */
}
