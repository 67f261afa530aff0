/*
 * Keeps the zoo's economy running against the real clock: it changes coin and bux balances, starts
 * and extends disco, and turns elapsed time into pen income, build completions, sleep and
 * disco-end events. Update drives each frame by calling Advance, which measures wall-clock time
 * since the stamp saved in Core.playerData and passes it to ForceAdvance. ForceAdvance steps the
 * active TickTimers through that span and returns events, which Update then applies as coins,
 * cards and toasts. ForceAdvance reads the returning-player flag before Update clears it, so the
 * first advance after a return adds nothing to in-game ticks or the incident timer. Every half
 * second of frame time Update also rebuilds the local notification schedule from the same timers.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public class Accountant
{
    /// <summary>
    /// Seconds of frame time between rebuilds of the local notification schedule in Update.
    /// </summary>
    private const float LOCAL_NOTIFICATION_INTERVAL = 0.5f;

    /// <summary>
    /// Delta passed to the latest ForceAdvance, after time scaling; Update divides it into seconds
    /// to judge how long the player was away.
    /// </summary>
    private long _lastAdvanceDeltaTicks;

    /// <summary>
    /// Set by Update when the disco wake card is added; nothing in this class clears it.
    /// </summary>
    public bool shouldShowDiscoNotification;

    /// <summary>
    /// Starts true, so the first advance after construction counts as a return. Update clears it
    /// after the away checks, and ForceAdvance reads it to leave in-game ticks and the incident
    /// timer alone on that advance.
    /// </summary>
    private bool _isPlayerReturningToTheGame = true;

    private float _timeUntilScheduleLocalNotifications = LOCAL_NOTIFICATION_INTERVAL;

    public void Init()
    {

    }

    /// <summary>
    /// The next Update then treats its elapsed time as away time, which also keeps that advance out
    /// of totalInGameTicks.
    /// </summary>
    public void MarkNextUpdateAsReturning()
    {
        _isPlayerReturningToTheGame = true;
    }

    /// <summary>
    /// Adds a signed delta and clamps the balance at zero, but stats record the requested delta:
    /// with 5 coins and a delta of -8, the balance becomes 0 while stats see -8.
    /// </summary>
    public void ModifyCoins(int coinDelta, string source)
    {
        int coins = Core.playerData.coins;
        coins += coinDelta;
        if (coins < 0) coins = 0;    //don't allow coins to underflow!
        Core.playerData.coins = coins;

        Core.statsData.ModifyCoins(coinDelta, source);
    }

    /// <summary>
    /// Clamps the same way ModifyCoins does. When Flurry is enabled, a negative delta logs a Spend
    /// event and a positive one logs a Get event; a zero delta logs nothing.
    /// </summary>
    public void ModifyBux(int buxDelta, string source)
    {
        int bux = Core.playerData.bux;
        bux += buxDelta;
        if (bux < 0) bux = 0;    //don't allow bux to underflow!
        Core.playerData.bux = bux;

        Core.statsData.ModifyBux(buxDelta, source);

        if (buxDelta < 0 && Config.FLURRY_ENABLED)
        {
            FlurryPlugin.instance.LogEvent("Bux", "Spend", source);
        }
        else if (buxDelta > 0 && Config.FLURRY_ENABLED)
        {
            FlurryPlugin.instance.LogEvent("Bux", "Get", source);
        }
    }

    public bool IsDisco()
    {
        return Core.playerData.discoTimer.ticksLeft > 0;
    }

    private void HandleDiscoEnded()
    {
        Core.toastManager.QueueToast(new DiscoToast(false));
    }

    private void HandleDiscoStarted()
    {
        Core.toastManager.QueueToast(new DiscoToast(true));
    }

    /// <summary>
    /// Starting from an idle or negative timer sets the duration, queues the start toast and asks
    /// the card manager to recheck its cards. A running disco is only extended, with no toast.
    /// </summary>
    public void StartDisco(long timeInTicks)
    {
        if (Core.playerData.discoTimer.ticksLeft <= 0)
        {
            Core.playerData.discoTimer.ticksLeft = timeInTicks;
            HandleDiscoStarted();

            Core.cardManager.DoValidCheck();
        }
        else
        {
            Core.playerData.discoTimer.ticksLeft += timeInTicks;
        }
    }

    public int GetSleepingAnimalCount()
    {
        int result = 0;

        List<PenData> datas = Core.zooData.penDatas;
        for (int i = 0, count = datas.Count; i < count; i++)
        {
            if (datas[i].penMode == PenMode.Sleeping)
            {
                result++;
            }
        }
        return result;
    }

    /// <summary>
    /// Runs one frame: advance time, apply the returned events, run the away checks once per
    /// return, add sleep cards on the first run, and reschedule notifications periodically.
    /// isFirstRun suppresses the per-event asleep cards because the first-run block further down
    /// adds a card for every sleeping pen instead.
    /// </summary>
    public void Update(bool isFirstRun)
    {
        List<AccountantEvent> events = Advance();

        int totalCoins = 0;

        for (int i = 0; i < events.Count; i++)
        {
            // Coins reach the balance only here. ForceAdvance merges each pen's earnings into one
            // event, so this makes one ModifyCoins call per earning pen, and the running total
            // feeds the away popup.
            if (events[i] is PenCoinsEarnedEvent)
            {
                PenCoinsEarnedEvent pcee = (PenCoinsEarnedEvent)events[i];
                totalCoins += pcee.numCoins;
                Core.accountant.ModifyCoins(pcee.numCoins, "penEarn_" + pcee.penData.slug);
            }
            else if (events[i] is PenFellAsleepEvent)
            {
                if (!isFirstRun)
                {
                    PenFellAsleepEvent pfae = (PenFellAsleepEvent)events[i];
                    Core.cardManager.AddCard(new AnimalAsleepCard(pfae.penData), true);
                }
            }
            else if (events[i] is PenBuildCompleteEvent)
            {
                PenBuildCompleteEvent pbce = (PenBuildCompleteEvent)events[i];
                Core.toastManager.QueueToast(new BuildToast(false, pbce.penData));
            }
            else if (events[i] is DiscoEndedEvent)
            {
                HandleDiscoEnded();
            }
        }

        //check for away highlights
        if (_isPlayerReturningToTheGame)
        {
            _isPlayerReturningToTheGame = false;

            // ------ WHILE YOU WERE AWAY ------
            long deltaSeconds = _lastAdvanceDeltaTicks / TimeSpan.TicksPerSecond;
            // Needs more than 50 coins and a last delta of more than 30 seconds. A 20-minute
            // absence earning 400 coins shows the popup; a 10-second resume never does.
            if (totalCoins > 50 && deltaSeconds > 30 && Config.SHOULD_SHOW_WHILE_AWAY_POPUP)
            {
                // With no popup open, a new one is shown. An open WhileYouWereAwayPopup is passed
                // this frame's total instead, and any other open popup is left alone.
                if (Core.popupManager.currentPopup == null)
                {
                    Core.popupManager.CloseThenShowPopup(new WhileYouWereAwayPopup(totalCoins));
                }
                else
                {
                    WhileYouWereAwayPopup popup = Core.popupManager.currentPopup as WhileYouWereAwayPopup;
                    if (popup != null)
                    {
                        popup.UpdateCoinsEarned(totalCoins);
                    }
                }
            }
            // ---------------------------------

            // ------ NOTIFY PLAYER ABOUT MAKING ANIMALS DISCO ------
            if (GetSleepingAnimalCount() >= 10
                && Core.playerData.tutorialAccounts.Get("FiveAnimal") == 1
                && Core.settingsData.toddlerModeOn == false)
            {
                shouldShowDiscoNotification = true;
                Core.cardManager.AddCard(new DiscoWakeCard(), true);
            }
            // ------------------------------------------------------
        }

        // ------ NOTIFY PLAYER ABOUT ANIMALS ASLEEP LOADING THE GAME ------
        if (isFirstRun)
        {
            // On the first run every pen already asleep gets a card, passing false where the
            // event-driven cards pass true.
            List<PenData> penDatas = Core.zooData.penDatas;
            for (int i = 0, count = penDatas.Count; i < count; i++)
            {
                PenData penData = penDatas[i];
                if (penData.penMode == PenMode.Sleeping)
                {
                    Core.cardManager.AddCard(new AnimalAsleepCard(penData), false);
                }
            }
        }
        // -----------------------------------------------------------------

        _timeUntilScheduleLocalNotifications -= Time.deltaTime;
        // Counts down with Time.deltaTime, so a time scale of 0 stops the rebuilds. A long frame
        // triggers only one rebuild and then resets to the full interval.
        if (_timeUntilScheduleLocalNotifications <= 0f)
        {
            _timeUntilScheduleLocalNotifications = LOCAL_NOTIFICATION_INTERVAL;
            ScheduleLocalNotifications();
        }

    }

    /// <summary>
    /// Scales the wall-clock delta by Config.ACCOUNTANT_TIME_MULTIPLIER: a multiplier of 2 turns 10
    /// real seconds into 20 seconds of zoo time. The stamp is overwritten on each call, so a second
    /// call in the same frame sees almost no time.
    /// </summary>
    public List<AccountantEvent> Advance()
    {
        long deltaTicks = AdvanceTicksAndGetDelta();
        deltaTicks = (long)(deltaTicks * Config.ACCOUNTANT_TIME_MULTIPLIER);
        return ForceAdvance(deltaTicks);
    }

    /// <summary>
    /// Simulates deltaTicks of zoo time over the disco timer and every pen's build and awake
    /// timers. It changes Core.playerData and each PenData in place and returns the resulting
    /// events in step order. A zero span runs no steps but still resets awake timers under disco or
    /// build and recomputes pen modes.
    /// </summary>
    public List<AccountantEvent> ForceAdvance(long deltaTicks)
    {
        _lastAdvanceDeltaTicks = deltaTicks;

        List<AccountantEvent> events = new List<AccountantEvent>();

        List<TickTimer> tickTimers = new List<TickTimer>();

        // On a returning advance the away time still counts toward real-world ticks, but not
        // toward in-game ticks, and the incident timer does not run down.
        if (!_isPlayerReturningToTheGame)
        {
            Core.playerData.totalInGameTicks += deltaTicks;

            // Advance bad incident timer
            if (Core.playerData.incidentTimer.ticksLeft > 0)
            {
                Core.playerData.incidentTimer.ticksLeft -= deltaTicks;
            }
        }
        Core.playerData.totalRealWorldTicks += deltaTicks;

        // Create a list of timers and mark the ones that count down on their own
        TickTimer discoTimer = Core.playerData.discoTimer;
        // The step loop decrements only useTicksLeft. ticksLeft catches up when a timer ends or in
        // the trim after the loop.
        discoTimer.useTicksLeft = discoTimer.ticksLeft;
        // Disco and build timers earn nothing per step. They sit in the list so that steps stop at
        // their expiry, where HandleEnd records the event.
        discoTimer.ProcessTicks = delegate (long ticks)
        {
        };
        discoTimer.HandleEnd = delegate ()
        {
            events.Add(new DiscoEndedEvent());
        };

        // Add the disco timer to the list if it's actually counting down
        if (discoTimer.useTicksLeft > 0)
        {
            tickTimers.Add(discoTimer);
        }

        List<PenData> penDatas = Core.zooData.penDatas;

        int count = penDatas.Count;
        for (int i = 0; i < count; i++)
        {
            PenData penData = penDatas[i];

            TickTimer buildTimer = penData.buildTimer;
            TickTimer awakeTimer = penData.awakeTimer;

            // Use the real build ticks left for now
            buildTimer.useTicksLeft = buildTimer.ticksLeft;

            // Add the pen build timer to the list if the pen is counting down its timer
            if (buildTimer.useTicksLeft > 0)
            {
                tickTimers.Add(buildTimer);
            }

            // The awake time needs to include any delays caused by Disco or build mode
            if (buildTimer.useTicksLeft > 0 || discoTimer.useTicksLeft > 0)
            {
                // Treat this pen as if it is awake. Disco and building do not stop the pen from counting
                // down its awake timer.
                awakeTimer.ticksLeft = penData.levelMaxAwakeTicks;
            }

            // Add on ticks to determine actual time left before the pen can go to sleep
            awakeTimer.useTicksLeft = Math.Max(discoTimer.useTicksLeft, buildTimer.useTicksLeft) + awakeTimer.ticksLeft;

            // Take a disco of 100 ticks, a build of 300 and a level max of 500. The awake
            // ticksLeft was just reset to 500, and useTicksLeft becomes 800, so the pen sleeps a
            // full awake period after the later of disco and build ends.
            if (awakeTimer.useTicksLeft > 0)
            {
                tickTimers.Add(awakeTimer);
            }

            buildTimer.ProcessTicks = delegate (long ticks)
            {
            };
            buildTimer.HandleEnd = delegate ()
            {
                events.Add(new PenBuildCompleteEvent(penData));
            };

            // Computes one step's income: nothing while building, and the disco multiplier while
            // disco runs. Disco and build state come from useTicksLeft before this step's
            // countdown, and steps end at the next expiry, so each step sees one constant state.
            awakeTimer.ProcessTicks = delegate (long ticks)
            {
                bool isIncomeStopped = buildTimer.useTicksLeft > 0;
                bool isZooDisco = discoTimer.useTicksLeft > 0;

                // Do nothing if the pen can't make income
                if (!isIncomeStopped)
                {
                    // Accumulate coins
                    double coinsPerSecond = penData.levelCoinsPerMinute * penData.GetMultiplier() / 60;
                    if (isZooDisco)
                    {
                        coinsPerSecond *= Config.DISCO_COIN_MULTIPLIER;
                    }
                    // A tick is 100 ns, so 10,000,000 ticks make a second. Coins are kept in
                    // billionths so that fractions carry across steps and calls in bilcoins.
                    double secondsInThisStep = ticks / 10000000.0;
                    double nanocoinsInThisStep = coinsPerSecond * secondsInThisStep * 1000000000;

                    // Add nanocoins to penData's internal nanocoin counter
                    long nanocoins = penData.bilcoins + (long)nanocoinsInThisStep;
                    // Example: 30 coins per minute at multiplier 1 is 0.5 coins per second. A
                    // 1.5-second step adds 750,000,000 nanocoins, and with 500,000,000 carried
                    // that makes 1 coin and leaves 250,000,000 in bilcoins.
                    long coinsFromThisStep = nanocoins / 1000000000;
                    penData.bilcoins = nanocoins - (coinsFromThisStep * 1000000000);

                    if (coinsFromThisStep > 0)
                    {
                        // If there's already coins being earned for this pen, simply add them on, otherwise
                        // make one earn event for this
                        bool foundExistingEvent = false;
                        // Merges into the pen's existing event, so each pen has at most one
                        // PenCoinsEarnedEvent per call, however many steps it earns in.
                        for (int j = 0; j < events.Count; j++)
                        {
                            if (events[j] is PenCoinsEarnedEvent)
                            {
                                PenCoinsEarnedEvent pcee = (PenCoinsEarnedEvent)events[j];
                                if (pcee.penData == penData)
                                {
                                    pcee.numCoins += (int)coinsFromThisStep;
                                    foundExistingEvent = true;
                                    break;
                                }
                            }
                        }
                        if (!foundExistingEvent)
                        {
                            events.Add(new PenCoinsEarnedEvent(penData, (int)coinsFromThisStep));
                        }
                    }
                }
            };
            // Falling asleep discards the carried fraction and the wake-up bonus.
            awakeTimer.HandleEnd = delegate ()
            {
                penData.bilcoins = 0;
                penData.wakeUpBonus = 0;
                events.Add(new PenFellAsleepEvent(penData));
            };
        }

        // Remove timers and mark them as complete since we're just starting this frame's update
        for (int i = tickTimers.Count - 1; i >= 0; i--)
        {
            TickTimer timer = tickTimers[i];
            if (timer.useTicksLeft <= 0)
            {
                timer.ticksLeft = 0;
                timer.useTicksLeft = 0;
                tickTimers.RemoveAt(i);
            }
        }

        // Sort the timers by their remaining ticks
        tickTimers.Sort(delegate (TickTimer a, TickTimer b)
        {
            // Ascending by working ticks, so index 0 is the next timer to expire.
            long diff = a.useTicksLeft - b.useTicksLeft;
            if (diff < 0)
            {
                return -1;
            }
            else if (diff > 0)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        });

        // Take ticks from the timers from least to most ticks remaining
        while (deltaTicks > 0 && tickTimers.Count > 0)
        {
            long dticks = 0;

            TickTimer nextTimer = tickTimers[0];
            // Each step runs to the next expiry or to the end of the span. With timers at 100 and
            // 400 ticks and a span of 250, the steps are 100 and then 150, leaving 250 on the
            // second timer.
            if (nextTimer.useTicksLeft <= deltaTicks)
            {
                dticks = nextTimer.useTicksLeft;
            }
            else
            {
                dticks = deltaTicks;
            }

            // First let everyone process their ticks
            for (int i = tickTimers.Count - 1; i >= 0; i--)
            {
                // Every timer processes the step before any countdown, so a step's income is added
                // to the events before any sleep or end event from the same step.
                tickTimers[i].ProcessTicks(dticks);
            }

            // Then count down all timers by the same amount and remove the ones that reach 0
            for (int i = tickTimers.Count - 1; i >= 0; i--)
            {
                // Subtracting the same step from every timer keeps the list in order, so no
                // re-sort is needed between steps.
                TickTimer timer = tickTimers[i];
                timer.useTicksLeft -= dticks;
                if (timer.useTicksLeft <= 0)
                {
                    timer.ticksLeft = 0;
                    timer.useTicksLeft = 0;
                    timer.HandleEnd();
                    tickTimers.RemoveAt(i);
                }
            }

            deltaTicks -= dticks;
        }

        // Trim off any leftover time that exceeds the max for the timer
        for (int i = tickTimers.Count - 1; i >= 0; i--)
        {
            TickTimer timer = tickTimers[i];
            // Disco and build timers start with ticksLeft equal to useTicksLeft, so this stores
            // their remaining time. For awake timers the min keeps time spent under disco or build
            // from counting: 100 disco ticks, 500 awake ticks and a span of 50 leave useTicksLeft
            // at 550 and ticksLeft at 500.
            timer.ticksLeft = Math.Min(timer.ticksLeft, timer.useTicksLeft);
        }

        // ------- Set the animation mode of each pen / zoo state based on their timers -------

        ZooMode zooMode = discoTimer.ticksLeft > 0 ? ZooMode.Disco : ZooMode.Normal;

        for (int i = 0; i < count; i++)
        {
            PenData penData = penDatas[i];

            PenMode penMode;

            // Building wins over sleeping, and an awake pen follows the zoo's disco state.
            if (penData.buildTimer.ticksLeft > 0)
            {
                penMode = PenMode.Building;
            }
            else if (penData.awakeTimer.ticksLeft <= 0)
            {
                penMode = PenMode.Sleeping;
            }
            else
            {
                // Sync pen anim with zoo mode
                penMode = zooMode == ZooMode.Disco ? PenMode.Discoing : PenMode.Normal;
            }

            penData.SetMode(zooMode, penMode);
        }

        return events;
    }

    /// <summary>
    /// Stores the current UTC tick count as the new stamp and returns the elapsed ticks times
    /// Time.timeScale. The elapsed value is at least 1 tick, so a clock moved backwards yields 1
    /// tick before scaling, and a time scale of 0 yields 0.
    /// </summary>
    private long AdvanceTicksAndGetDelta()
    {
        long prevTicks = Core.playerData.ticks;
        long nowTicks = System.DateTime.UtcNow.Ticks;
        Core.playerData.ticks = nowTicks;

        // 3,000,000,000 ticks is 300 seconds. A clock set back by more than that increments the
        // TimeTravelA stat. When the stat reaches 2 it drops by 2, an alert is shown and
        // RemoveAnimalFromPen is called on a random pen with 10, if any pens exist.
        if (prevTicks > nowTicks && (prevTicks - nowTicks) > 3000000000L)
        {
            // erm... did the player travel back in time?  more than 5 minutes...  we should pop up, because this could be bad :(!

            Core.statsData.ModifyStat("TimeTravelA", 1);  // how many times has this happened?
            int timeTravelCount = Core.statsData.GetStat("TimeTravelA");

            if (timeTravelCount >= 2)
            { 
                Core.statsData.ModifyStat("TimeTravelA", -2);
                
                Core.popupManager.ShowPopup(new AlertPopup("Oh no!", "A bunch of your animals\ndisappeared in a\ntime travel accident!", 140f, false), true);

                if (Core.zooData.penDatas.Count > 0)
                {
                    PenData removePen = RXRandom.GetRandomItem<PenData>(Core.zooData.penDatas);
                    Core.zooData.RemoveAnimalFromPen(removePen, 10);

                    //refresh!
                    if (ZooSection.instance != null)
                    {
                        ZooSection.instance.Refresh();
                    }
                }
            }

        }

        // Assume 1 tick worth of time has passed if the current system time is not greater than the current time stamp
        long deltaTicks = Math.Max(1L, nowTicks - prevTicks);

        // Scale delta time based on how fast the local time is scaled
        return (long)(deltaTicks * (double)Time.timeScale);
    }

    /// <summary>
    /// One notification bucket: the time until it fires and the badge count to show. penData is
    /// null for the record of pens already asleep.
    /// </summary>
    private class BadgeInfo {
        public PenData penData;
        public long ticks;
        public int badgeNumber;
    }

    /// <summary>
    /// Replaces every pending notification with a fresh schedule built from the stored timers.
    /// </summary>
    public void ScheduleLocalNotifications()
    {
        DZNotifier.CancelAllLocalNotifications();

        // Create a list of all pen timers that decay with real time
        long now = System.DateTime.Now.Ticks + 30000000L;
        // Fire times are measured from local now plus 3 seconds (30,000,000 ticks). Each pen's
        // time to sleep uses the same sum ForceAdvance uses for the awake timer's useTicksLeft.
        long discoTicks = Core.playerData.discoTimer.ticksLeft;
        List<PenData> penDatas = Core.zooData.penDatas;
        int count = penDatas.Count;

        int penCountAsleep = 0;

        List<BadgeInfo> penBadges = new List<BadgeInfo>();

        for (int i = 0; i < count; i++)
        {
            PenData penData = penDatas[i];

            long ticks = Math.Max(discoTicks, penData.buildTimer.ticksLeft) + penData.awakeTimer.ticksLeft;
            if (ticks > 0)
            {
                BadgeInfo notificationPenRecord = new BadgeInfo();
                notificationPenRecord.penData = penData;
                notificationPenRecord.ticks = ticks;
                penBadges.Add(notificationPenRecord);
            }
            else
            {
                // Pens with no time left are already asleep and only raise the base badge count.
                penCountAsleep++;
            }
        }

        // Sort the timers by their remaining ticks
        penBadges.Sort(delegate (BadgeInfo a, BadgeInfo b)
        {
            long diff = a.ticks - b.ticks;
            if (diff < 0)
            {
                return -1;
            }
            else if (diff > 0)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        });


        //insert 'asleep' notification... action, if anything,
        var asleepBadge = new BadgeInfo();
        asleepBadge.penData = null;
        asleepBadge.ticks = 0;
        asleepBadge.badgeNumber = penCountAsleep; //possibly zero
        // The asleep record goes first with time 0, so the earliest bucket starts at the base time
        // and carries the count of pens already sleeping.
        penBadges.Insert(0, asleepBadge);

        //combine bins into big buckets
        long bucketTicks = 30000000L;

        List<BadgeInfo> newSortedProjectedNotifications = new List<BadgeInfo>();
        BadgeInfo cur = null;
        BadgeInfo bucket = asleepBadge;

        for (int i = 1; i < penBadges.Count; i++)
        {
            // are we within range?
            cur = penBadges[i];
            // A pen joins the open bucket when it sleeps within 3 seconds of that bucket's first
            // time, raising its badge. Otherwise it opens a new bucket whose badge is one more
            // than the last, so badges are running totals. With 2 pens asleep and pens at 1 s, 2 s
            // and 10 s, the buckets are (0 s, badge 4) and (10 s, badge 5).
            if (cur.ticks <= bucket.ticks + bucketTicks)
            {
                bucket.badgeNumber++;
            }
            else
            {
                newSortedProjectedNotifications.Add(bucket);
                cur.badgeNumber = bucket.badgeNumber + 1;
                bucket = cur;
            }
        }

        // Add remaining, if any
        newSortedProjectedNotifications.Add(bucket);

        // schedule notifications
        for (int i = 0; i < newSortedProjectedNotifications.Count; i++)
        {
            BadgeInfo scheduledNotificationBadgeInfo = newSortedProjectedNotifications[i];
            var dt = new DateTime(now + scheduledNotificationBadgeInfo.ticks);

            // first one... wake up sound.
            if (i == 1 && newSortedProjectedNotifications.Count > 2 && Core.settingsData.shouldShowFirstAnimalSleepNotification)
            {
                // The animal name comes from the pen that opened this bucket.
                DZNotifier.ScheduleLocalNotificationWithBadge("WAKE UP!", "Your " + scheduledNotificationBadgeInfo.penData.animalData.titlePlural + " have fallen asleep!", scheduledNotificationBadgeInfo.badgeNumber, dt, "elephant.wav");
            }
            else if(i == newSortedProjectedNotifications.Count-1 && newSortedProjectedNotifications.Count > 1 && Core.settingsData.shouldShowAllAnimalsSleepNotification)
            {
                DZNotifier.ScheduleLocalNotificationWithBadge("WAKE UP!", "All of your animals are asleep!", scheduledNotificationBadgeInfo.badgeNumber, dt, "elephant.wav");
            }
            else
            {
                DZNotifier.ScheduleBadge(scheduledNotificationBadgeInfo.badgeNumber, dt);
            }
        }

    }

    /// <summary>
    /// coins per minute for all awake pens
    /// </summary>
    public double GetTotalCoinsPerMinute()
    {
        // Sums only pens that are awake and not building, then applies the disco multiplier once
        // to the total. The rate comes from the stored timers and does not look ahead to pens
        // falling asleep.
        double coinsPerMinute = 0;
        List<PenData> datas = Core.zooData.penDatas;
        for (int i = 0, count = datas.Count; i < count; i++)
        {
            PenData penData = datas[i];
            if (penData.awakeTimer.ticksLeft > 0 && penData.buildTimer.ticksLeft <= 0)
            {
                double levelCPM = penData.levelCoinsPerMinute * penData.GetMultiplier();
                coinsPerMinute += levelCPM;
            }
        }
        if (IsDisco())
        {
            coinsPerMinute *= Config.DISCO_COIN_MULTIPLIER;
        }
        return coinsPerMinute;
    }

    /// <summary>
    /// estimate the amount left... this should be based on the wake-up data in each "pen..." sorry... animal track it the timers don't track it
    /// </summary>
    public int GetCoinsRemainingInDisco()
    {
        // Each pen earns at disco rate for the disco time left after its build ends, plus its
        // carried fraction, floored per pen. Awake timers are not consulted because ForceAdvance
        // keeps every pen's awake timer at the level max while disco runs. Example: 60 s of disco,
        // 20 s of build, 30 coins per minute at multiplier 1 and a DISCO_COIN_MULTIPLIER of 2 give
        // 40 s at 1 coin per second, so 40 coins.
        long discoTicks = Core.playerData.discoTimer.ticksLeft;

        List<PenData> penDatas = Core.zooData.penDatas;
        int count = penDatas.Count;

        long moolah = 0;

        for (int i = 0; i < count; i++)
        {
            PenData penData = penDatas[i];

            long buildTicks = penData.buildTimer.ticksLeft;
            long total = discoTicks - buildTicks;

            if (total > 0)
            {
                double coinsPerSecond = penData.levelCoinsPerMinute * penData.GetMultiplier() / 60;
                coinsPerSecond *= Config.DISCO_COIN_MULTIPLIER;

                double secondsInThisStep = total / 10000000.0;
                double nanocoinsInThisStep = coinsPerSecond * secondsInThisStep * 1000000000;

                // Include the pen's leftover nanocoins
                long nanocoins = penData.bilcoins + (long)nanocoinsInThisStep;
                long coinsFromThisStep = nanocoins / 1000000000;

                moolah += coinsFromThisStep;
            }
        }

        return (int)moolah;

    }

    public void Test()
    {
        // Set as returning player to make test deterministic
        _isPlayerReturningToTheGame = true;

        long howlong = 60L * 60 * 60 * 1000 * 10000; // sixty hours
        // Runs the real simulation on live player and pen data, so timers, carried coins and pen
        // modes change. The events are only written to the file, never applied to balances, cards
        // or toasts.
        List<AccountantEvent> events = ForceAdvance(howlong);

        StringBuilder sb = new StringBuilder();
        sb.AppendLine("TEST RESULTS _______________");
        for (int i = 0; i < events.Count; i++)
        {
            sb.AppendLine(events[i].ToString());
        }
        string path = DZUtils.WriteTempFile("AccountantTest.text", sb.ToString());
        DZDebug.Log("writing accountant test to " + path);

        // The flag ends false whatever it was before the test, so the next Update skips the away
        // checks.
        _isPlayerReturningToTheGame = false;
    }
}

/// <summary>
/// Base type for what ForceAdvance returns; Update tells the kinds apart by type checks.
/// </summary>
public class AccountantEvent
{

}

public class DiscoEndedEvent : AccountantEvent
{
    public override string ToString()
    {
        return "[DiscoEnded]";
    }
}

public class PenBuildCompleteEvent : AccountantEvent
{
    public PenData penData;

    public PenBuildCompleteEvent(PenData penData)
    {
        this.penData = penData;
    }

    public override string ToString()
    {
        return "[PenBuildComplete " + penData.animalData.slug + "]";
    }
}

/// <summary>
/// numCoins grows as later steps merge into the event. The ToString output of each event feeds the
/// Test report.
/// </summary>
public class PenCoinsEarnedEvent : AccountantEvent
{
    public PenData penData;
    public int numCoins;

    public PenCoinsEarnedEvent(PenData penData, int numCoins)
    {
        this.penData = penData;
        this.numCoins = numCoins;
    }

    public override string ToString()
    {
        return "[PenCoinsEarned " + penData.animalData.slug + ": " + numCoins + " coins]";
    }
}

public class PenFellAsleepEvent : AccountantEvent
{
    public PenData penData;

    public PenFellAsleepEvent(PenData penData)
    {
        this.penData = penData;
    }

    public override string ToString()
    {
        return "[PenFellAsleep " + penData.animalData.slug + "]";
    }
}
