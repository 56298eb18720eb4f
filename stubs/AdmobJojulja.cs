// Stand-in for the AdMob interstitial wrapper AdmobJojulja (global namespace): no ad is shown; it
// counts what it was asked.
public class AdmobJojulja
{
    static AdmobJojulja s_Instance;
    public static AdmobJojulja Instance => s_Instance ??= new AdmobJojulja();

    // stand-in only: how often each call was made
    public int loadAdCount, showAdCount, showAdRoutineCount;

    public void LoadAd() { loadAdCount++; }
    public void ShowAd() { showAdCount++; }
    public void ShowAdRoutine() { showAdRoutineCount++; }
}
