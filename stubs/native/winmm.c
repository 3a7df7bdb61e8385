/* Stand-in for winmm.dll: the timer resolution calls that Form1 makes around each controller call.
 * There is no Windows timer to tune here; both answer 0 (TIMERR_NOERROR). */
int timeBeginPeriod(unsigned int uPeriod)
{
    return 0;
}

int timeEndPeriod(unsigned int uPeriod)
{
    return 0;
}
