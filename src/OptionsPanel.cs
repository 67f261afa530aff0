/*
 * Builds a fixed-size options panel with toggle buttons for sound effects, music and two
 * notification settings, plus a cloud button, an advanced options button, a version label and an
 * optional gift label. Each toggle handler flips its stored setting first. It then derives the
 * button's text, its colour and one side effect from the new value. The notification and cloud
 * buttons stay tappable while disabled so that toddler mode can explain the block. A per-frame
 * handler re-applies that lock, so the buttons follow toddler mode changing while the panel is
 * open.
 */
using UnityEngine;

public class OptionsPanel : Panel
{
    private SimpleButton _firstButton;
    private SimpleButton _lastButton;
    private SimpleButton _iCloudButton;

    public OptionsPanel() : base(PanelType.Options)
    {
        // Called before anything else in the constructor, ahead of AddCloudButton labelling its
        // button from cloudManager.simpleName.
        Core.cloudManager.CheckAvailability(); 
        
        Setup(Config.PANEL_WIDTH, Config.PANEL_HEIGHT);
        
        // Anchored at its top centre, so this 52-high strip runs from y -10 down to -62 behind the
        // audio row.
        FSliceSprite lineBG = new FSliceSprite("UI/Rounded2_InnerShadow", Config.PANEL_WIDTH - 20, 52, 4, 4, 4, 4);
        lineBG.color = DZColors.POPUP_BROWN.CloneWithNewAlpha(0.4F);
        lineBG.SetAnchor(0.5F, 1);
        lineBG.SetPosition(0, -10);
        contentContainer.AddChild(lineBG);

        DualLabel audioLbl = new DualLabel(DZFonts.MEDIUM_BOLD, "Audio");
        contentContainer.AddChild(audioLbl);
        audioLbl.y = -16;
        
        DualLabel sfxLbl = new DualLabel(DZFonts.SMALL, "Sounds are");
        // The sound and music columns mirror each other at x -28 and +28, with the label at y -27
        // and the button at -46.
        sfxLbl.SetPosition(-28, -27);
        contentContainer.AddChild(sfxLbl);
        bool sfxOn = Core.settingsData.sfxOn;
        // On gives the text "On" and green; off gives "Off" and red. The handler below keeps to
        // the same mapping.
        SimpleButton sfxButton = new SimpleButton(sfxOn ? "On" : "Off", 50, 25, sfxOn ? SimpleButtonColor.Green : SimpleButtonColor.Red, true);
        sfxButton.SetPosition(-28, -46);
        contentContainer.AddChild(sfxButton);
        // The setting is flipped first, and the text, colour and mute flag are all read back from
        // it, so they cannot disagree. The mute flag is the inverse of sfxOn.
        sfxButton.SignalTap += delegate(SimpleButton b) {
            Core.settingsData.sfxOn = !Core.settingsData.sfxOn;
            sfxButton.mainLabel.text = Core.settingsData.sfxOn ? "On" : "Off";
            sfxButton.color = Core.settingsData.sfxOn ? SimpleButtonColor.Green : SimpleButtonColor.Red;
            Core.audioManager.fxManager.isMuted = !Core.settingsData.sfxOn;
        };

        DualLabel musicLbl = new DualLabel(DZFonts.SMALL, "Music is");
        musicLbl.SetPosition(28, -27);
        contentContainer.AddChild(musicLbl);
        bool musicOn = Core.settingsData.musicOn;
        SimpleButton musicButton = new SimpleButton(musicOn ? "On" : "Off", 50, 25, musicOn ? SimpleButtonColor.Green : SimpleButtonColor.Red, true);
        musicButton.SetPosition(28, -46);
        contentContainer.AddChild(musicButton);
        musicButton.SignalTap += delegate(SimpleButton b) {
            Core.settingsData.musicOn = !Core.settingsData.musicOn;
            musicButton.mainLabel.text = Core.settingsData.musicOn ? "On" : "Off";
            musicButton.color = Core.settingsData.musicOn ? SimpleButtonColor.Green : SimpleButtonColor.Red;
            Core.audioManager.musicManager.isMuted = !Core.settingsData.musicOn;
            // Only turning music on forces playback; turning it off just mutes.
            if (Core.settingsData.musicOn) {
                iOSAudioSession.ForceGameMusicToPlay();
            }
        };

        // This 72-high strip spans y -67 to -139 and backs the notifications heading and both
        // notification rows.
        lineBG = new FSliceSprite("UI/Rounded2_InnerShadow", Config.PANEL_WIDTH - 20, 72, 4, 4, 4, 4);
        lineBG.color = DZColors.POPUP_BROWN.CloneWithNewAlpha(0.4F);
        lineBG.SetAnchor(0.5F, 1);
        lineBG.SetPosition(0, -67);
        contentContainer.AddChild(lineBG);

        DualLabel notifLbl = new DualLabel(DZFonts.MEDIUM_BOLD, "Notifications");
        notifLbl.SetPosition(0, -74);
        contentContainer.AddChild(notifLbl);
        
        DualLabel firstLbl = new DualLabel(DZFonts.SMALL, "First animal\nfalls sleep");
        // Right-anchoring at x 2 puts the two-line label's right edge just left of the 50-wide
        // button centred at x 28.
        firstLbl.SetAnchor(1, 0.5F);
        firstLbl.SetPosition(2, -94);
        contentContainer.AddChild(firstLbl);
        bool firstOn = Core.settingsData.shouldShowFirstAnimalSleepNotification;
        _firstButton = new SimpleButton(firstOn ? "On" : "Off", 50, 25, firstOn ? SimpleButtonColor.Green : SimpleButtonColor.Red, true);
        _firstButton.SetPosition(28, -96);
        // With this set, a tap while toddler mode disables the button raises SignalDisabledTap and
        // shows the toddler notice instead of being dropped.
        _firstButton.canTapWhileDisabled = true;
        _firstButton.isEnabled = !Core.settingsData.toddlerModeOn;
        contentContainer.AddChild(_firstButton);
        _firstButton.SignalTap += delegate(SimpleButton b) {
            Core.settingsData.shouldShowFirstAnimalSleepNotification = !Core.settingsData.shouldShowFirstAnimalSleepNotification;
            _firstButton.mainLabel.text = Core.settingsData.shouldShowFirstAnimalSleepNotification ? "On" : "Off";
            _firstButton.color = Core.settingsData.shouldShowFirstAnimalSleepNotification ? SimpleButtonColor.Green : SimpleButtonColor.Red;
            // Rescheduled after every toggle so that pending local notifications match the new
            // setting.
            Core.accountant.ScheduleLocalNotifications();
        };
        _firstButton.SignalDisabledTap += delegate(SimpleButton b) {
            DZUtils.ShowDisabledForToddler();
        };
        
        DualLabel lastLbl = new DualLabel(DZFonts.SMALL, "Last animal\nfalls asleep");
        lastLbl.SetAnchor(1, 0.5F);
        lastLbl.SetPosition(2, -120);
        contentContainer.AddChild(lastLbl);
        bool lastOn = Core.settingsData.shouldShowAllAnimalsSleepNotification;
        _lastButton = new SimpleButton(lastOn ? "On" : "Off", 50, 25, lastOn ? SimpleButtonColor.Green : SimpleButtonColor.Red, true);
        _lastButton.SetPosition(28, -122);
        _lastButton.canTapWhileDisabled = true;
        _lastButton.isEnabled = !Core.settingsData.toddlerModeOn;
        contentContainer.AddChild(_lastButton);
        _lastButton.SignalTap += delegate(SimpleButton b) {
            Core.settingsData.shouldShowAllAnimalsSleepNotification = !Core.settingsData.shouldShowAllAnimalsSleepNotification;
            _lastButton.mainLabel.text = Core.settingsData.shouldShowAllAnimalsSleepNotification ? "On" : "Off";
            _lastButton.color = Core.settingsData.shouldShowAllAnimalsSleepNotification ? SimpleButtonColor.Green : SimpleButtonColor.Red;
            Core.accountant.ScheduleLocalNotifications();
        };
        _lastButton.SignalDisabledTap += delegate(SimpleButton b) {
            DZUtils.ShowDisabledForToddler();
        };

        // The cloud button sits at y -155, between the notification rows and the advanced button
        // at -182.
        AddCloudButton();

        SimpleButton advancedButton = new SimpleButton("Advanced Options", 106, 25, SimpleButtonColor.Purple, false);
        advancedButton.SetPosition(0, -182);
        advancedButton.SignalTap += delegate(SimpleButton b) {
            AdvancedOptionsPopup advOptionsPopup = new AdvancedOptionsPopup();
            Core.popupManager.ShowPopup(advOptionsPopup);
        };
        contentContainer.AddChild(advancedButton);
        
        // The gift label appears only when the stored key exists. It is anchored bottom-right, 7
        // in from the right edge and 10 above the bottom, mirroring the version label on the left.
        if (PlayerPrefs.HasKey("giftID")) {
            string giftID = PlayerPrefs.GetString("giftID");
            DualLabel giftLbl = new DualLabel(DZFonts.SMALL_NARROW, giftID, new Color(0.95F, 0.59F, 0), new Color(0, 0, 0, 0.3F));
            giftLbl.SetAnchor(1, 0);
            giftLbl.SetPosition(width / 2 - 7, -height + 10);
            contentContainer.AddChild(giftLbl);
        }

        DualLabel versionLbl = new DualLabel(DZFonts.SMALL_NARROW, Core.versionString, new Color(0.95F, 0.59F, 0), new Color(0, 0, 0, 0.3F));
        versionLbl.SetAnchor(0, 0);
        versionLbl.SetPosition(-width / 2 + 7, -height + 10);
        contentContainer.AddChild(versionLbl);
        
        // Registers the per-frame handler that keeps the toddler-mode lock current.
        ListenForUpdate(HandleUpdate);
    }

    private void AddCloudButton()
    {
        _iCloudButton = new SimpleButton(Core.cloudManager.simpleName, 106, 25, SimpleButtonColor.Cyan, false);
        _iCloudButton.SetPosition(0, -155);
        _iCloudButton.canTapWhileDisabled = true;
        _iCloudButton.isEnabled = !Core.settingsData.toddlerModeOn;
        contentContainer.AddChild(_iCloudButton);
        // A signed-in local user gets the cloud popup; otherwise the sign-in flow is started with
        // "cloud services" passed along.
        _iCloudButton.SignalTap += delegate(SimpleButton b) {
            if (Social.localUser.authenticated) {
                CloudPopup cloudPopup = new CloudPopup();
                Core.popupManager.ShowPopup(cloudPopup);
            } else {
                LeaderboardManager.ShowGPGSSignIn("cloud services");
            }
        };
        _iCloudButton.SignalDisabledTap += delegate(SimpleButton b) {
            DZUtils.ShowDisabledForToddler();
        };
    }
    
    public override void Disable()
    {
        base.Disable();
    }
    
    /// <summary>
    /// Applies the same rule as construction to all three locked buttons, enabled equals not
    /// toddlerModeOn, on every frame.
    /// </summary>
    private void HandleUpdate()
    {
        if (_firstButton != null) {
            _firstButton.isEnabled = !Core.settingsData.toddlerModeOn;
        }
        if (_lastButton != null) {
            _lastButton.isEnabled = !Core.settingsData.toddlerModeOn;
        }
        if (_iCloudButton != null) {
            _iCloudButton.isEnabled = !Core.settingsData.toddlerModeOn;
        }
    }
}
