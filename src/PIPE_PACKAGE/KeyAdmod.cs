namespace PIPE_PACKAGE
{
    /// <summary>
    /// This holds per-platform advert IDs and interstitial frequency settings. Fields are public
    /// and may be filled from outside. The defaults here are 1, true and 30.
    /// </summary>
    class KeyAdmod
    {
        public string idAdmod;
        /// <summary>
        /// key Banner
        /// </summary>
        public string idBanner;
        /// <summary>
        /// key Interstitial
        /// </summary>
        public string idInstertital;
      
        /// <summary>
        /// key Video
        /// </summary>
        public string idVideoAds;

        /// <summary>
        /// These defaults are 1. This code only declares them.
        /// </summary>
        public int UnityAdsIOS = 1;

        public int InterAdsIOS = 1;

        /// <summary>
        /// show ad interstital Frequency
        /// </summary>
	    public int FrequencyInsterAdsIOS = 1;

        /// <summary>
        /// show ad interstital Frequency (pause)
        /// </summary>
	    public int FrequencyPauseAdsIOS = 1;

        /// <summary>
        /// show ad interstital Frequency (resume)
        /// </summary>
	    public int FrequencyResumeIOS = 1;

        /// <summary>
        /// show ad interstital Frequency (reset)
        /// </summary>
	    public int FrequencyResetIOS = 1;

        /// <summary>
        /// show ads by frequency or by timer
        /// </summary>
        public bool isFrequencyOrTimer = true;

        /// <summary>
        /// is show ads open game?
        /// </summary>
        public bool isShowOpenGame = true;

        /// <summary>
        /// time open game (seconds)
        /// </summary>
        public int timer_show = 30;

    }
}
