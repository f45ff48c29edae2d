/*
 * Holds client settings as public fields. The constructor sets defaults, Load overwrites fields
 * from a text file of "key value" lines, and Save writes them back in the same format.
 * CheckResolution applies the stored size and full-screen flag to a GraphicsDeviceManager, so it
 * reflects loaded values only when called after Load, and it may reset the size to 800x600. The
 * chat filter fields are bit masks built from the ChatStyle constants. Load, Save and LoadToolTip
 * return -1 in every case, so their return value carries no result.
 */
using System;
using System.IO;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Madrigal
{
    class Option
    {
        /// <summary>
        /// The constructor sets only its first element, to a space; Load and Save use their own
        /// filename parameter, not this field.
        /// </summary>
        public char[] filename = new Char[128];

        /// <summary>
        /// Each chat kind is a single bit, so a filter mask can hold any mix: General|Whisper is
        /// 0x0003.
        /// </summary>
        public const int ChatStyleGeneral = 0x0001;
        public const int ChatStyleWhisper = 0x0002;
        public const int ChatStyleShout = 0x0004;
        public const int ChatStyleParty = 0x0008;
        public const int ChatStyleGuild = 0x0010;

        //help
        public const int ChatStyleHelp = ChatStyleHelpClient | ChatStyleHelpChat;
        public const int ChatStyleHelpClient = 0x0020;
        public const int ChatStyleHelpChat = 0x0040;

        //system
        public const int ChatStyleSystem = ChatStyleSystemClient | ChatStyleSystemChat;
        public const int ChatStyleSystemClient = 0x0080;
        public const int ChatStyleSystemChat = 0x0100;

        //게임
        public const int ChatStyleGame = ChatStyleGameClient | ChatStyleGameChat;
        public const int ChatStyleGameClient = 0x0200;
        public const int ChatStyleGameChat = 0x0400;

        public const bool Finished = true;

        public int nSoundEffect;		// 사운드 효과음
        public int nResWidth;	// 화면 해상도 넓이
        public int nResHeight;			// 화면 해상도 높이
        public bool bStartFullScreen;	// 실행시 전체화면.
        public int nTextureQuality;	// 텍스쳐 품질
        public int nViewArea;			// 뷰 영역
        public int nObjectDetail;		// 오브젝트 디테일
        public int nObjectDistant;		// 오브젝트 거리
        public int nShadow;			// 유저 그림자
        public int nToggleScreen;		// 전체스크린 토글 토글 9 8 7 6 5
        /// <summary>
        /// Load sets this to true for any sunkist line and never sets it back to false.
        /// </summary>
        public bool bOperator;			// 운영팀 매크로(화면 토글)
        /// <summary>
        /// Mask for help, system and game messages; unlike the tab masks, Load stores it exactly as
        /// read.
        /// </summary>
        public int dwChatFilterEtc;

        public int nBloom;			        // Bloom Filter
        public int nMonName;			    // Dectect 몹
        public int nPlayerName;			    // OtherPlayer
        public int nOtherPlayerName;		// Self Character Name

        public int nToolTipTexture;		    // ToolTipTexture
        public int nToolTipText;		    // ToolTipText
        public int nSfxLevel;			    // 날씨 효과 레벨

        public bool bWeatherEffect;		    // 날씨 효과 
        // new option 04/27
        public bool bVoice;			        // 음성	
        /// <summary>
        /// Load reads bVoice and both volumes from one Sound line, in that order.
        /// </summary>
        public float fEffectVolume;		    // 효과음 볼륨
        public float fBGMVolume;		    // 배경음악 볼륨

        public int nWindowAlpha;		    // 윈도우 알파 에니메이션 속도
        public int nWindowEffect;		    // 윈도우 뿌리는 에니메이션	

        public int nSlangWord;			    // 비속어 
        public int nChatCommand;		    // 명령평 
        public int nInstantHelp;		    // 도움말 
        public int nInterface;			    // 인터페이스 출력 

        public bool bRollEffect;		    // 돌림판 Option 

        /// <summary>
        /// Starts as 64 characters with only the first set, to a space. Load replaces it with an
        /// array exactly as long as the loaded value, so the 64-character size does not last. Save
        /// trims trailing '\0' before writing it.
        /// </summary>
        public char[] szAccount = new Char[64];	// 계정	
        public bool bSaveAccount;		    // 계정 기억
        public bool bNotice;			    // 공지
        public bool bTip;				    // 팁

        public bool bTrade;				    // 트레이드 거부
        public bool bSay;				    // 대화 거부
        public bool bParty;				    // 파티 거부
        public bool bShout;				    // 외치기(채팅윈도우-넓히기 탭) 거부

        public bool bMessengerJoin;		    // 메신져 초대 거부

        public bool bMessenger;			    // 메신져 허가
        public bool bBattleBGM;			    // 전투 시 배경음 허가
        public bool bGameGradeRendering;	// 18, 15세 
        /// <summary>
        /// nSer and nMSer are loaded together from one Server line, which needs both values.
        /// </summary>
        public int nSer;			        // 서버 셀렉트
        public int nMSer;			        // 마을

        public char[] separators = new char[] { ' ', '\t' };

        /// <summary>
        /// Save writes TimeSpan text such as 00:05:00, which Load reads back with TimeSpan.Parse.
        /// </summary>
        public TimeSpan tNoticeTime;		// 공지사항 시간

        public int nGuide1;
        public int nGuide2;
        public int nGuide3;

        public int nTutorialLv;

        public bool bViewMask;			    // 마스크 출력 여부

        /// <summary>
        /// One mask per chat tab, indexes 0 to 4, read and written as ChatFilter0 to ChatFilter4.
        /// Load clears the help, system and game bits from each, so those kinds are kept only in
        /// dwChatFilterEtc.
        /// </summary>
        public int[] dwChatFilter = new int[5];		// 채팅 거부
        public bool bIsShowReSkillMessage;	// 스킬 개조 알림 메시지

        public char[] ipAddress = new Char[32];
        public bool bExitChange;

        public bool bSpecBump;			    // Special Bump Render
        public bool bDamageRender;		    // Damage Render
        public bool bVisibleBuffTimeRender;	// 일렁임 현상
        public int mouseSpeed;			    // 마우스 속도
        public bool bSFXRenderOff;		    // SFX (10 / 17추가)
        public bool bCameraLock;		    // 오토
        public bool bAutoAttack;		    // ALT 누르고 공격
        public int guide;				    // 가이드 정보
        public int nOverBright;			    // overbright
        public float fGamma;			    // Gamma	(10/18 추가)
        public float fContrast;			    // Constract	(10/18 추가)

        public int bufferStatusMode;
        public bool bZoomLimit;

        /// <summary>
        /// Sets a default for every setting that Load can read, so a file that names only some keys
        /// leaves the rest at these values.
        /// </summary>
        public Option()
        {
            filename[0] = ' ';

            this.bWeatherEffect = true;
            bOperator = false;
            this.nResWidth = 1024;
            this.nResHeight = 768;
            this.bStartFullScreen = true;

            this.nTextureQuality = 1;
            this.nViewArea = 1;
            this.nObjectDistant = 1;
            this.nObjectDetail = 1;
            this.nShadow = 2;

            this.nWindowAlpha = 255;

            this.nWindowEffect = 0;
            this.nSlangWord = 0;
            this.nChatCommand = 0;
            this.nInstantHelp = 1;
            this.nInterface = 1;
            this.bRollEffect = false;
            this.bSaveAccount = false;
            szAccount[0] = ' ';
            this.bNotice = true;
            this.bTip = true;
            this.tNoticeTime = TimeSpan.Zero;
            this.bTrade = true;
            this.bSay = true;
            this.bParty = true;
            this.bShout = true;
            this.bMessengerJoin = true;
            this.bMessenger = true;
            this.bBattleBGM = false;

            this.bGameGradeRendering = false;

            this.nToggleScreen = 0;
            this.nMSer = this.nSer = 0;

            this.nBloom = 0;
            this.nMonName = 1;

            this.nToolTipTexture = 0;	// 툴팁 텍쳐
            this.nToolTipText = 0;		// 툴팁 텍스트

            // new 04/27
            this.bVoice = true;
            this.fEffectVolume = 1.0f;
            this.fBGMVolume = 0.5f;

            this.nGuide1 = this.nGuide2 = this.nGuide3 = 0;
            this.nTutorialLv = 0;

            this.bViewMask = true;
            this.bIsShowReSkillMessage = true;

            this.guide = 0;

            // Tab 0 takes all five basic kinds, 0x01|0x02|0x04|0x08|0x10 = 0x1F; tabs 1 to 4 take
            // General plus one kind each, so tab 2 is 0x05.
            dwChatFilter[0] = ChatStyleGeneral | ChatStyleWhisper | ChatStyleShout | ChatStyleParty | ChatStyleGuild;
            dwChatFilter[1] = ChatStyleGeneral | ChatStyleWhisper;
            dwChatFilter[2] = ChatStyleGeneral | ChatStyleShout;
            dwChatFilter[3] = ChatStyleGeneral | ChatStyleParty;
            dwChatFilter[4] = ChatStyleGeneral | ChatStyleGuild;

            // 0x0020|0x0100|0x0200 = 0x0320: the client help bit, the chat system bit and the
            // client game bit.
            dwChatFilterEtc = ChatStyleHelpClient | ChatStyleSystemChat | ChatStyleGameClient;
            ipAddress[0] = ' ';

            this.nSfxLevel = 5;
            this.bExitChange = false;

            this.bSpecBump = true;
            this.bDamageRender = false;
            this.bVisibleBuffTimeRender = true;
            this.mouseSpeed = 1;
            this.bSFXRenderOff = false;
            this.bCameraLock = true;
            this.bAutoAttack = true;
            this.nPlayerName = 1;
            this.nOtherPlayerName = 1;
            this.nOverBright = 10;
            this.fGamma = 1.0F;
            this.fContrast = 1.0F;

            this.bufferStatusMode = 0;
            this.bZoomLimit = true;
        }

        /// <summary>
        /// Reads the file line by line and sets the fields named by each line's first token. Lines
        /// with unknown keys, and hotkey lines, change nothing, and a key repeated later in the
        /// file wins. A missing value token throws IndexOutOfRangeException and an unparsable one
        /// throws FormatException, leaving the fields set by earlier lines changed. StreamReader
        /// throws if the file cannot be opened.
        /// </summary>
        public int Load(string filename)
        {
            using StreamReader reader = new StreamReader(filename);

            while (reader.EndOfStream == false)
            {
                string strLine = reader.ReadLine();

                // A line counts as a comment only when "//" are its very first characters. An
                // indented comment line still reaches the switch, where its empty first token
                // matches no key.
                if (strLine.Trim() == "" || strLine.StartsWith("//")) continue;

                // Only single spaces separate tokens. "texture  2" gives an empty split[1], so
                // Int32.Parse throws, and "texture\t2" is one token that matches no key.
                string[] split = strLine.Split(' ');

                // Keys compare case-sensitively, so "Texture 2" is ignored.
                switch (split[0])
                {
                    case "resolution":      //해상도
                        this.nResWidth = Int32.Parse(split[1]);
                        this.nResHeight = Int32.Parse(split[2]);

                        // Width and height are checked separately: "resolution 1280 720" keeps
                        // 1280 but sets the height to 600, and "resolution 1920 1080" becomes
                        // 800x600.
                        if (this.nResWidth != 800 && this.nResWidth != 1024 && this.nResWidth != 1280)
                            this.nResWidth = 800;

                        if (this.nResHeight != 600 && this.nResHeight != 768 && this.nResHeight != 1024)
                            this.nResHeight = 600;

                        break;
                    case "fullscreen":      //윈도우or풀스크린
                        // 0 means windowed; 1 or any other integer means full screen; a
                        // non-integer throws.
                        if (Int32.Parse(split[1]) == 0)
                            this.bStartFullScreen = false;

                        else if (Int32.Parse(split[1]) == 1)
                            this.bStartFullScreen = true;

                        else
                            this.bStartFullScreen = true;
                        break;

                    case "texture":
                        this.nTextureQuality = Int32.Parse(split[1]);
                        break;
                    case "view":
                        this.nViewArea = Int32.Parse(split[1]);
                        break;
                    case "distant":
                        this.nObjectDistant = Int32.Parse(split[1]);
                        break;
                    case "shadow":
                        this.nShadow = Int32.Parse(split[1]);
                        break;
                    case "bloom":
                        this.nBloom = Int32.Parse(split[1]);
                        break;
                    case "detail":
                        this.nObjectDetail = Int32.Parse(split[1]);
                        break;
                    case "hotkey":
                        break;
                    case "WindowAlpha":
                        this.nWindowAlpha = Int32.Parse(split[1]);
                        break;
                    case "SlangWord":
                        this.nSlangWord = Int32.Parse(split[1]);
                        break;
                    case "ChatCommand":
                        this.nChatCommand = Int32.Parse(split[1]);
                        break;
                    case "InstantHelp":
                        this.nInstantHelp = Int32.Parse(split[1]);
                        break;
                    case "Interface":
                        this.nInterface = Int32.Parse(split[1]);
                        break;
                    case "RollEffect":
                        // bool.Parse accepts "True" or "False" in any letter case; "1" or "0"
                        // throws FormatException.
                        this.bRollEffect = bool.Parse(split[1]);
                        break;
                    case "account":
                        String strAccount = split[1];
                        // Quote characters are trimmed only at the ends. Since only split[1] is
                        // used, account "a b" gives split[1] as "a (with the quote), which becomes
                        // a.
                        strAccount = strAccount.Trim("\"".ToCharArray());
                        this.szAccount = strAccount.ToCharArray();
                        break;
                    case "saveAccount":
                        this.bSaveAccount = bool.Parse(split[1]);
                        break;
                    case "notice":
                        this.bNotice = bool.Parse(split[1]);
                        break;
                    case "noticeTime":
                        this.tNoticeTime = TimeSpan.Parse(split[1]);
                        break;
                    case "tip":
                        this.bTip = bool.Parse(split[1]);
                        break;
                    case "Trade":
                        this.bTrade = bool.Parse(split[1]);
                        break;
                    case "Say":
                        this.bSay = bool.Parse(split[1]);
                        break;
                    case "Party":
                        this.bParty = bool.Parse(split[1]);
                        break;
                    case "sunkist":
                        // Any sunkist line turns operator mode on, whatever the value that
                        // follows.
                        this.bOperator = true;
                        this.nToggleScreen = Int32.Parse(split[1]);
                        break;
                    case "Shout":
                        this.bShout = bool.Parse(split[1]);
                        break;
                    case "MessengerJoin":
                        this.bMessengerJoin = bool.Parse(split[1]);
                        break;
                    case "Messenger":
                        this.bMessenger = bool.Parse(split[1]);
                        break;
                    case "BattleBGM":
                        this.bBattleBGM = bool.Parse(split[1]);
                        break;
                    case "GameGrade":
                        this.bGameGradeRendering = bool.Parse(split[1]);
                        break;
                    case "Server":
                        this.nSer = Int32.Parse(split[1]);
                        this.nMSer = Int32.Parse(split[2]);
                        break;
                    case "Sound":
                        this.bVoice = bool.Parse(split[1]);
                        // Sound needs three tokens after the key: a bool, then the effect volume
                        // and the BGM volume as floats.
                        this.fEffectVolume = float.Parse(split[2]);
                        this.fBGMVolume = float.Parse(split[3]);
                        break;
                    case "Guide":
                        this.nGuide1 = Int32.Parse(split[1]);
                        break;
                    case "Guide2":
                        this.nGuide2 = Int32.Parse(split[1]);
                        break;
                    case "Guide3":
                        this.nGuide3 = Int32.Parse(split[1]);
                        break;
                    case "SkillShowMessage":
                        this.bIsShowReSkillMessage = bool.Parse(split[1]);
                        break;
                    case "ChatFilter0":
                        this.dwChatFilter[0] = Int32.Parse(split[1]);
                        // Clears bits 0x0020 to 0x0400; a stored 0x00FF becomes 0x001F.
                        dwChatFilter[0] &= ~(ChatStyleHelp | ChatStyleSystem | ChatStyleGame);
                        break;
                    case "ChatFilter1":
                        this.dwChatFilter[1] = Int32.Parse(split[1]);
                        dwChatFilter[1] &= ~(ChatStyleHelp | ChatStyleSystem | ChatStyleGame);
                        break;
                    case "ChatFilter2":
                        this.dwChatFilter[2] = Int32.Parse(split[1]);
                        dwChatFilter[2] &= ~(ChatStyleHelp | ChatStyleSystem | ChatStyleGame);
                        break;
                    case "ChatFilter3":
                        this.dwChatFilter[3] = Int32.Parse(split[1]);
                        dwChatFilter[3] &= ~(ChatStyleHelp | ChatStyleSystem | ChatStyleGame);
                        break;
                    case "ChatFilter4":
                        this.dwChatFilter[4] = Int32.Parse(split[1]);
                        dwChatFilter[4] &= ~(ChatStyleHelp | ChatStyleSystem | ChatStyleGame);
                        break;
                    case "ChatFilterEtc":
                        this.dwChatFilterEtc = Int32.Parse(split[1]);
                        break;
                    case "ip":
                        String ip = split[1];
                        ip = ip.Trim("\"".ToCharArray());
                        // Handled like account: outer quotes are trimmed and the array is replaced
                        // by one of the value's length.
                        this.ipAddress = ip.ToCharArray();
                        break;
                    case "SpecBumpEffect":
                        this.bSpecBump = bool.Parse(split[1]);
                        break;
                    case "DamageRender":
                        this.bDamageRender = bool.Parse(split[1]);
                        break;
                    case "BuffTimeRender":
                        this.bVisibleBuffTimeRender = bool.Parse(split[1]);
                        break;
                    case "MouseSpeed":
                        this.mouseSpeed = Int32.Parse(split[1]);
                        break;
                    case "SFXRenderOff":
                        this.bSFXRenderOff = bool.Parse(split[1]);
                        break;
                    case "CameraLock":
                        this.bCameraLock = bool.Parse(split[1]);
                        break;
                    case "AutoAttack":
                        this.bAutoAttack = bool.Parse(split[1]);
                        break;
                    case "PRenderName":
                        this.nPlayerName = Int32.Parse(split[1]);
                        break;
                    case "OPRenderName":
                        this.nOtherPlayerName = Int32.Parse(split[1]);
                        break;
                    case "NRenderName":
                        this.nMonName = Int32.Parse(split[1]);
                        break;
                    case "BRIGHT":
                        this.nOverBright = Int32.Parse(split[1]);
                        break;
                    case "GAMMA":
                        // float.Parse uses the current culture's number format, as does the float
                        // text that Save writes.
                        this.fGamma = float.Parse(split[1]);
                        break;
                    case "CONTRAST":
                        this.fContrast = float.Parse(split[1]);
                        break;
                    case "BUFFSTATUSMODE":
                        bufferStatusMode = int.Parse(split[1]);
                        break;

                }
            }

            return -1;
        }

        /// <summary>
        /// Writes every setting that Load reads, one line each in Load's format, so that Load of
        /// the file gives the same settings back.
        /// </summary>
        public int Save(string filename)
        {
            // StreamWriter creates or overwrites the file, and the using block closes it even if a
            // write throws.
            using (StreamWriter writer = new StreamWriter(filename))
            {
                writer.WriteLine("resolution " + this.nResWidth + " " + this.nResHeight);
                // Written as 1 or 0 because Load reads fullscreen as an integer. The other flags
                // are written as True or False, which bool.Parse reads back.
                writer.WriteLine("fullscreen " + (this.bStartFullScreen ? 1 : 0));
                writer.WriteLine("texture " + this.nTextureQuality);
                writer.WriteLine("view " + this.nViewArea);
                writer.WriteLine("distant " + this.nObjectDistant);
                writer.WriteLine("shadow " + this.nShadow);
                writer.WriteLine("bloom " + this.nBloom);
                writer.WriteLine("detail " + this.nObjectDetail);
                writer.WriteLine("WindowAlpha " + this.nWindowAlpha);
                writer.WriteLine("SlangWord " + this.nSlangWord);
                writer.WriteLine("ChatCommand " + this.nChatCommand);
                writer.WriteLine("InstantHelp " + this.nInstantHelp);
                writer.WriteLine("Interface " + this.nInterface);
                writer.WriteLine("RollEffect " + this.bRollEffect);
                // The default 64-character array holds '\0' after its first character, so those
                // are trimmed before the value is quoted.
                writer.WriteLine("account \"" + new String(this.szAccount).TrimEnd('\0') + "\"");
                writer.WriteLine("saveAccount " + this.bSaveAccount);
                writer.WriteLine("notice " + this.bNotice);
                writer.WriteLine("noticeTime " + this.tNoticeTime);
                writer.WriteLine("tip " + this.bTip);
                writer.WriteLine("Trade " + this.bTrade);
                writer.WriteLine("Say " + this.bSay);
                writer.WriteLine("Party " + this.bParty);
                // Load turns bOperator on for any sunkist line, so the line is written only then.
                if (this.bOperator)
                    writer.WriteLine("sunkist " + this.nToggleScreen);
                writer.WriteLine("Shout " + this.bShout);
                writer.WriteLine("MessengerJoin " + this.bMessengerJoin);
                writer.WriteLine("Messenger " + this.bMessenger);
                writer.WriteLine("BattleBGM " + this.bBattleBGM);
                writer.WriteLine("GameGrade " + this.bGameGradeRendering);
                // Both server values go on one line, matching Load's split[1] and split[2].
                writer.WriteLine("Server " + this.nSer + " " + this.nMSer);
                // Written in the order Load reads them: the voice flag, then the effect volume,
                // then the BGM volume.
                writer.WriteLine("Sound " + this.bVoice + " " + this.fEffectVolume + " " + this.fBGMVolume);
                writer.WriteLine("Guide " + this.nGuide1);
                writer.WriteLine("Guide2 " + this.nGuide2);
                writer.WriteLine("Guide3 " + this.nGuide3);
                writer.WriteLine("SkillShowMessage " + this.bIsShowReSkillMessage);
                // The array has five elements, so this writes ChatFilter0 to ChatFilter4, matching
                // Load's five cases.
                for (int i = 0; i < this.dwChatFilter.Length; i++)
                    writer.WriteLine("ChatFilter" + i + " " + this.dwChatFilter[i]);
                writer.WriteLine("ChatFilterEtc " + this.dwChatFilterEtc);
                writer.WriteLine("ip \"" + new String(this.ipAddress).TrimEnd('\0') + "\"");
                writer.WriteLine("SpecBumpEffect " + this.bSpecBump);
                writer.WriteLine("DamageRender " + this.bDamageRender);
                writer.WriteLine("BuffTimeRender " + this.bVisibleBuffTimeRender);
                writer.WriteLine("MouseSpeed " + this.mouseSpeed);
                writer.WriteLine("SFXRenderOff " + this.bSFXRenderOff);
                writer.WriteLine("CameraLock " + this.bCameraLock);
                writer.WriteLine("AutoAttack " + this.bAutoAttack);
                writer.WriteLine("PRenderName " + this.nPlayerName);
                writer.WriteLine("OPRenderName " + this.nOtherPlayerName);
                writer.WriteLine("NRenderName " + this.nMonName);
                writer.WriteLine("BRIGHT " + this.nOverBright);
                writer.WriteLine("GAMMA " + this.fGamma);
                writer.WriteLine("CONTRAST " + this.fContrast);
                writer.WriteLine("BUFFSTATUSMODE " + this.bufferStatusMode);
            }

            return -1;
        }

        public int LoadToolTip(string filename)
        {
            return -1;
        }

        /// <summary>
        /// Walks every display mode the default adapter supports. A mode equal to the stored size
        /// sets that size and the full-screen flag and applies them. While no mode equals the
        /// stored size, the size is replaced with 800x600 and applied. For example, with 1280x1024
        /// stored and modes 800x600 then 1024x768, the first mode fails both tests, so 800x600 is
        /// applied. The second mode then differs from 800x600, but the Any test now finds 800x600
        /// and nothing more happens.
        /// </summary>
        public void CheckResolution(GraphicsDeviceManager graphicsDeviceManager)
        {
            foreach (DisplayMode mode in GraphicsAdapter.DefaultAdapter.SupportedDisplayModes)
            {
                if (mode.Width == this.nResWidth &&
                    mode.Height == this.nResHeight)
                {
                    graphicsDeviceManager.PreferredBackBufferWidth = this.nResWidth;
                    graphicsDeviceManager.PreferredBackBufferHeight = this.nResHeight;

                    if (this.bStartFullScreen)
                        graphicsDeviceManager.IsFullScreen = true;

                    else
                        graphicsDeviceManager.IsFullScreen = false;

                    // Runs once for each listed mode of this size, so an adapter that lists the
                    // size more than once applies it more than once.
                    graphicsDeviceManager.ApplyChanges();

                    continue;
                }

                else if (!GraphicsAdapter.DefaultAdapter.SupportedDisplayModes.Any(m => m.Width == this.nResWidth && m.Height == this.nResHeight))
                {
                    // Only when no mode matches is the stored size reset to 800x600, so the modes
                    // after it are compared against 800x600.
                    this.nResWidth = 800;
                    this.nResHeight = 600;

                    graphicsDeviceManager.PreferredBackBufferWidth = this.nResWidth;
                    graphicsDeviceManager.PreferredBackBufferHeight = this.nResHeight;

                    if (this.bStartFullScreen)
                        graphicsDeviceManager.IsFullScreen = true;

                    else
                        graphicsDeviceManager.IsFullScreen = false;

                    // Reaching this branch means the stored size was unsupported, so the 800x600
                    // fallback is applied here.
                    graphicsDeviceManager.ApplyChanges();
                }
            }

            return;
        }
    }
}
