/*
 * Drives a flashcard deck screen in Learn, Practice and Quiz modes through bindable properties and
 * commands. OnAppearing sets up the view, may start a timer that deducts card points, and then
 * awaits GetCards. GetCards keeps reloading App.viewablePhrases and calling CheckAvailability
 * until the page's token is cancelled. Each pass either shows a start or no-cards message through
 * SetMessageAsync, or chooses a card with Random or ArrangeCardOrder and runs ShowCard, which
 * reveals the heading and then the detail while counting down. Button commands steer those loops
 * only through shared state: reposition, timerSeconds, App.showCard and the paused-tap flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using System.Threading;
using System.Threading.Tasks;

using Xamarin.Essentials;
using Xamarin.Forms;

using MvvmHelpers;
using MvvmHelpers.Commands;
using MvvmHelpers.Interfaces;

using Japanese.Enums;
using Japanese.Helpers;
using Japanese.Interfaces;
using System.Text.RegularExpressions;

using Command = Xamarin.Forms.Command;

namespace Japanese
{
	public class DeckTabViewModel : BaseViewModel
	{
		/// <summary>
		/// Counts recomputed by CheckAvailability on every pass from App.selectedPhrases and
		/// App.viewablePhrases. removedCount counts cards that are not hidden but hold more than
		/// Settings.Pts points, and selectedPoints sums the points of every card that is not
		/// hidden.
		/// </summary>
		public int hiddenCount;
		public int removedCount;
		public int selectedCount;
		public int viewableCount;
		public int selectedPoints;

		/// <summary>
		/// Message fragments built in CheckAvailability and spliced into the mode messages;
		/// hiddenMsg is empty when no selected card is hidden.
		/// </summary>
		public string hiddenMsg;
		public string selCdsMsg;

		/// <summary>
		/// Set by WordGridClicked only while paused. The countdown loops in ShowPhraseHeading and
		/// ShowPhraseDetail clear it and leave their wait, so a tap moves a paused card on to its
		/// next stage.
		/// </summary>
		public bool WordGridClickedWhenTimerPaused;

		/// <summary>
		/// View counters for one run: Start zeroes them, ShowCard adds one for the current mode,
		/// and StopAsync logs them through Helper.LogViews when their sum is above zero.
		/// </summary>
		public int LearnViews;
		public int PracticeViews;
		public int QuizViews;

		/// <summary>
		/// Countdown in tenths of a second, written by the command handlers and read by the
		/// countdown loops, hence volatile. ShowCard loads it from Settings.Pti and Settings.Ati
		/// times ten. Setting it to zero ends the current wait unless the card is paused, because
		/// the loops keep running while App.showCard is Paused.
		/// </summary>
		public volatile int timerSeconds = 0;
		/// <summary>
		/// Card currently on screen, set by ShowCard from App.viewablePhrases[App.cIndex]. The
		/// scoring buttons and SetText read it without a null check; the points timer checks for
		/// null first.
		/// </summary>
		public Phrase phrase;

		/// <summary>
		/// Shared by Random for the index draw and by the points-weighted acceptance test in Random
		/// and ArrangeCardOrder.
		/// </summary>
		readonly Random rand = new Random();
		/// <summary>
		/// Pending jump requested by PerformBtnAction. Any value other than NoChange makes the
		/// audio and countdown loops exit at once, and ArrangeCardOrder turns it into a new
		/// App.cIndex and resets it to NoChange.
		/// </summary>
		public POS reposition = POS.NoChange;

		/// <summary>
		/// Last card Random drew that passed its repeat check, whether or not the points test then
		/// accepted it; a later draw with the same PhraseId is discarded and redrawn.
		/// </summary>
		public Phrase lastPhrase = null;

		/// <summary>
		/// Created anew by each OnAppearing and cancelled by OnDisappearingAsync; its token ends
		/// the GetCards loop and the points timer of that visit.
		/// </summary>
		public CancellationTokenSource cts;

		/// <summary>
		/// Practice baseline: the total points of non-hidden selected cards, captured by Start only
		/// while no card has been viewed, so continuing a practice keeps the first value.
		/// IsPracticeRunning compares selectedPoints with it.
		/// </summary>
		public int pointsCount;
		/// <summary>
		/// Volatile because the Device.StartTimer callback reads it while OnDisappearingAsync
		/// clears it.
		/// </summary>
		private volatile bool runPointsChecker = false;

		/// <summary>
		/// Remaining spoken repeats for the current stage, loaded from Settings.Rp for the heading
		/// and Settings.Rm for the detail.
		/// </summary>
		public int repeatAudio;

		/// <summary>
		/// Replaced by every SayJapaneseAsync or SayEnglishAsync call that has text, so
		/// CancelSpeech only cancels the most recent utterance.
		/// </summary>
		public CancellationTokenSource ctsAudio;

		#region Begin Properties

		bool _fiveBtnsVisible;
		public bool FiveBtnsVisible
		{
			get => _fiveBtnsVisible;
			set => SetProperty(ref _fiveBtnsVisible, value);
		}

		bool _fourBtnsVisible;
		public bool FourBtnsVisible
		{
			get => _fourBtnsVisible;
			set => SetProperty(ref _fourBtnsVisible, value);
		}

		bool _oneBtnVisible;
		public bool OneBtnVisible
		{
			get => _oneBtnVisible;
			set => SetProperty(ref _oneBtnVisible, value);
		}

		bool _pageTitleVisible = true;
		public bool PageTitleVisible
		{
			get => _pageTitleVisible;
			set => SetProperty(ref _pageTitleVisible, value);
		}

		bool _quizBtnsVisible;
		public bool QuizBtnsVisible
		{
			get => _quizBtnsVisible;
			set => SetProperty(ref _quizBtnsVisible, value);
		}

		bool _quizResultsVisible;
		public bool QuizResultsVisible
		{
			get => _quizResultsVisible;
			set => SetProperty(ref _quizResultsVisible, value);
		}

		bool _threeBtnsVisible;
		public bool ThreeBtnsVisible
		{
			get => _threeBtnsVisible;
			set => SetProperty(ref _threeBtnsVisible, value);
		}

		bool _twoBtnsVisible;
		public bool TwoBtnsVisible
		{
			get => _twoBtnsVisible;
			set => SetProperty(ref _twoBtnsVisible, value);
		}

		/// <summary>
		/// The five scoring buttons A to E hold "E" while their points are applied to the current
		/// card and "D" otherwise. The handlers test only for "E", so any other value counts as not
		/// applied, and ShowCard resets all five to "D" for each new Practice card.
		/// </summary>
		string _aBtnState;
		public string ABtnState
		{
			get => _aBtnState;
			set => SetProperty(ref _aBtnState, value);
		}

		string _bBtnState;
		public string BBtnState
		{
			get => _bBtnState;
			set => SetProperty(ref _bBtnState, value);
		}

		string _cBtnState;
		public string CBtnState
		{
			get => _cBtnState;
			set => SetProperty(ref _cBtnState, value);
		}

		string _dBtnState;
		public string DBtnState
		{
			get => _dBtnState;
			set => SetProperty(ref _dBtnState, value);
		}

		string _eBtnState;
		public string EBtnState
		{
			get => _eBtnState;
			set => SetProperty(ref _eBtnState, value);
		}

		string _f1BtnState;
		public string F1BtnState
		{
			get => _f1BtnState;
			set => SetProperty(ref _f1BtnState, value);
		}

		string _f2BtnState;
		public string F2BtnState
		{
			get => _f2BtnState;
			set => SetProperty(ref _f2BtnState, value);
		}

		string _f3BtnState;
		public string F3BtnState
		{
			get => _f3BtnState;
			set => SetProperty(ref _f3BtnState, value);
		}

		string _f4BtnState;
		public string F4BtnState
		{
			get => _f4BtnState;
			set => SetProperty(ref _f4BtnState, value);
		}

		string _f5BtnState;
		public string F5BtnState
		{
			get => _f5BtnState;
			set => SetProperty(ref _f5BtnState, value);
		}

		string _hBtnState;
		public string HBtnState
		{
			get => _hBtnState;
			set => SetProperty(ref _hBtnState, value);
		}

		/// <summary>
		/// NBtnState and YBtnState track the two Quiz choices. Each handler writes only when its
		/// own state is "D", then sets itself to "E" and the other to "D", so at most one is "E"
		/// and pressing the chosen one again writes nothing.
		/// </summary>
		string _nBtnState;
		public string NBtnState
		{
			get => _nBtnState;
			set => SetProperty(ref _nBtnState, value);
		}

		string _yBtnState;
		public string YBtnState
		{
			get => _yBtnState;
			set => SetProperty(ref _yBtnState, value);
		}

		/// <summary>
		/// Bound by the page. The constructor assigns the handlers, routing the four navigation
		/// commands through PerformBtnAction and all three start commands to the same Start method.
		/// </summary>
		public ICommand ABtnCmd { get; set; }
		public ICommand BBtnCmd { get; set; }
		public ICommand CBtnCmd { get; set; }
		public ICommand DBtnCmd { get; set; }
		public ICommand EBtnCmd { get; set; }
		public ICommand F1BtnCmd { get; set; }
		public ICommand F2BtnCmd { get; set; }
		public ICommand F3BtnCmd { get; set; }
		public ICommand F4BtnCmd { get; set; }
		public ICommand F5BtnCmd { get; set; }
		public ICommand FirstBtnCmd { get; set; }
		public ICommand HBtnCmd { get; set; }
		public ICommand LastBtnCmd { get; set; }
		public ICommand NBtnCmd { get; set; }
		public ICommand NextBtnCmd { get; set; }
		public ICommand PauseBtnCmd { get; set; }
		public ICommand PlayBtnCmd { get; set; }
		public ICommand PrevBtnCmd { get; set; }
		public ICommand ReducePointsByOneCmd { get; set; }
		public IAsyncCommand ReducePointsToZeroCmd { get; set; }
		public ICommand StartLearnCmd { get; set; }
		public ICommand StartPracticeCmd { get; set; }
		public ICommand StartQuizCmd { get; set; }
		public IAsyncCommand StopBtnCmd { get; set; }
		public ICommand WordGridClickedCmd { get; set; }
		public ICommand YBtnCmd { get; set; }

		Color _phraseTextColor;
		public Color PhraseTextColor
		{
			get => _phraseTextColor;
			set => SetProperty(ref _phraseTextColor, value);
		}

		Color _meaningTextColor;
		public Color MeaningTextColor
		{
			get => _meaningTextColor;
			set => SetProperty(ref _meaningTextColor, value);
		}

		double _detailOpacity;
		public double DetailOpacity
		{
			get => _detailOpacity;
			set => SetProperty(ref _detailOpacity, value);
		}

		string _detail0;
		public string Detail0
		{
			get => _detail0;
			set => SetProperty(ref _detail0, value);
		}

		string _detail1;
		public string Detail1
		{
			get => _detail1;
			set => SetProperty(ref _detail1, value);
		}

		string _detail2;
		public string Detail2
		{
			get => _detail2;
			set => SetProperty(ref _detail2, value);
		}

		string _detail3;
		public string Detail3
		{
			get => _detail3;
			set => SetProperty(ref _detail3, value);
		}

		/// <summary>
		/// SetText zeroes DetailXFontSize and DetailYFontSize and then sets them to half the base
		/// size for layouts that use them; DetailZFontSize is not reset there and is set only by
		/// the EnglishRomajiKanaKanji layout.
		/// </summary>
		double _detailXFontSize;
		public double DetailXFontSize
		{
			get => _detailXFontSize;
			set => SetProperty(ref _detailXFontSize, value);
		}

		double _detailYFontSize;
		public double DetailYFontSize
		{
			get => _detailYFontSize;
			set => SetProperty(ref _detailYFontSize, value);
		}

		double _detailZFontSize;
		public double DetailZFontSize
		{
			get => _detailZFontSize;
			set => SetProperty(ref _detailZFontSize, value);
		}

		double _detail0FontSize;
		public double Detail0FontSize
		{
			get => _detail0FontSize;
			set => SetProperty(ref _detail0FontSize, value);
		}

		double _detail1FontSize;
		public double Detail1FontSize
		{
			get => _detail1FontSize;
			set => SetProperty(ref _detail1FontSize, value);
		}

		double _detail2FontSize;
		public double Detail2FontSize
		{
			get => _detail2FontSize;
			set => SetProperty(ref _detail2FontSize, value);
		}

		double _detail3FontSize;
		public double Detail3FontSize
		{
			get => _detail3FontSize;
			set => SetProperty(ref _detail3FontSize, value);
		}

		/// <summary>
		/// Height the card rows must fit in; CheckHeightAsync subtracts the WordAreaPadding
		/// resource from it before comparing with GetHeight.
		/// </summary>
		double _fHeight;
		public double FHeight
		{
			get => _fHeight;
			set => SetProperty(ref _fHeight, value);
		}

		string _aBtnText;
		public string ABtnText
		{
			get => _aBtnText;
			set => SetProperty(ref _aBtnText, value);
		}

		string _bBtnText;
		public string BBtnText
		{
			get => _bBtnText;
			set => SetProperty(ref _bBtnText, value);
		}

		string _cBtnText;
		public string CBtnText
		{
			get => _cBtnText;
			set => SetProperty(ref _cBtnText, value);
		}

		string _cidInfo;
		public string CidInfo
		{
			get => _cidInfo;
			set => SetProperty(ref _cidInfo, value);
		}

		string _cif1Info;

		public string Cif1Info
		{
			get => _cif1Info;
			set => SetProperty(ref _cif1Info, value);
		}

		/// <summary>
		/// One star per point of the current card, written by the scoring buttons, SeInfoButtons
		/// and the points timer. The scoring buttons write an empty string when points are zero or
		/// below.
		/// </summary>
		string _cif2aInfo;
		public string Cif2aInfo
		{
			get => _cif2aInfo;
			set => SetProperty(ref _cif2aInfo, value);
		}

		/// <summary>
		/// Quiz tally: the count of viewable cards with Score 1, a colon, then the count marked
		/// Viewed, for example "3 : 5".
		/// </summary>
		string _cif2bInfo;
		public string Cif2bInfo
		{
			get => _cif2bInfo;
			set => SetProperty(ref _cif2bInfo, value);
		}

		string _dBtnText;
		public string DBtnText
		{
			get => _dBtnText;
			set => SetProperty(ref _dBtnText, value);
		}

		string _eBtnText;
		public string EBtnText
		{
			get => _eBtnText;
			set => SetProperty(ref _eBtnText, value);
		}

		string _dif1Info;
		public string Dif1Info
		{
			get => _dif1Info;
			set => SetProperty(ref _dif1Info, value);
		}

		string _dif2Info;
		public string Dif2Info
		{
			get => _dif2Info;
			set => SetProperty(ref _dif2Info, value);
		}

		string _fBtnText;
		public string FBtnText
		{
			get => _fBtnText;
			set => SetProperty(ref _fBtnText, value);
		}

		string _hBtnText;
		public string HBtnText
		{
			get => _hBtnText;
			set => SetProperty(ref _hBtnText, value);
		}

		string _qidInfo;
		public string QidInfo
		{
			get => _qidInfo;
			set => SetProperty(ref _qidInfo, value);
		}

		string _tif1Info;
		public string Tif1Info
		{
			get => _tif1Info;
			set => SetProperty(ref _tif1Info, value);
		}

		string _tif2Info;
		public string Tif2Info
		{
			get => _tif2Info;
			set => SetProperty(ref _tif2Info, value);
		}

		string _wordType;
		public string WordType
		{
			get => _wordType;
			set => SetProperty(ref _wordType, value);
		}

		string _btn1Text;
		public string Btn1Text
		{
			get => _btn1Text;
			set => SetProperty(ref _btn1Text, value);
		}

		string _btn2Text;
		public string Btn2Text
		{
			get => _btn2Text;
			set => SetProperty(ref _btn2Text, value);
		}

		string _msg1;
		public string Msg1
		{
			get => _msg1;
			set => SetProperty(ref _msg1, value);
		}

		string _msg2;
		public string Msg2
		{
			get => _msg2;
			set => SetProperty(ref _msg2, value);
		}

		string _qHeader;
		public string QHeader
		{
			get => _qHeader;
			set => SetProperty(ref _qHeader, value);
		}

		string _qMsg;
		public string QMsg
		{
			get => _qMsg;
			set => SetProperty(ref _qMsg, value);
		}

		/// <summary>
		/// Rows built by Helper.UpdateQuizData in UpdateQuizDetails, each handed DeleteQuizCmd so a
		/// row can delete its own quiz.
		/// </summary>
		List<QuizHistoryResult> _quizHistoryList;
		public List<QuizHistoryResult> QuizHistoryList
		{
			get => _quizHistoryList;
			set => SetProperty(ref _quizHistoryList, value);
		}

		bool _fourRows;
		public bool FourRows
		{
			get => _fourRows;
			set => SetProperty(ref _fourRows, value);
		}

		bool _fourRowsPlus;
		public bool FourRowsPlus
		{
			get => _fourRowsPlus;
			set => SetProperty(ref _fourRowsPlus, value);
		}

		/// <summary>
		/// GetHeight returns one of these row heights according to Settings.Cfs, and
		/// CheckHeightAsync keeps shrinking the font until that height fits within FHeight less
		/// padding.
		/// </summary>
		double _fourRowsHeight;
		public double FourRowsHeight
		{
			get => _fourRowsHeight;
			set => SetProperty(ref _fourRowsHeight, value);
		}

		double _fourRowsPlusHeight;
		public double FourRowsPlusHeight
		{
			get => _fourRowsPlusHeight;
			set => SetProperty(ref _fourRowsPlusHeight, value);
		}

		bool _threeRows;
		public bool ThreeRows
		{
			get => _threeRows;
			set => SetProperty(ref _threeRows, value);
		}

		bool _threeRowsPlus;
		public bool ThreeRowsPlus
		{
			get => _threeRowsPlus;
			set => SetProperty(ref _threeRowsPlus, value);
		}

		double _threeRowsHeight;
		public double ThreeRowsHeight
		{
			get => _threeRowsHeight;
			set => SetProperty(ref _threeRowsHeight, value);
		}

		double _threeRowsPlusHeight;
		public double ThreeRowsPlusHeight
		{
			get => _threeRowsPlusHeight;
			set => SetProperty(ref _threeRowsPlusHeight, value);
		}

		bool _twoRows;
		public bool TwoRows
		{
			get => _twoRows;
			set => SetProperty(ref _twoRows, value);
		}

		double _twoRowsHeight;
		public double TwoRowsHeight
		{
			get => _twoRowsHeight;
			set => SetProperty(ref _twoRowsHeight, value);
		}

		bool _backButtonVisible;
		public bool BackButtonVisible
		{
			get => _backButtonVisible;
			set => SetProperty(ref _backButtonVisible, value);
		}

		bool _cidVisible;
		public bool CidVisible
		{
			get => _cidVisible;
			set => SetProperty(ref _cidVisible, value);
		}

		bool _cif1Visible;
		public bool Cif1Visible
		{
			get => _cif1Visible;
			set => SetProperty(ref _cif1Visible, value);
		}

		bool _cif2aVisible;
		public bool Cif2aVisible
		{
			get => _cif2aVisible;
			set => SetProperty(ref _cif2aVisible, value);
		}

		bool _cif2bVisible;
		public bool Cif2bVisible
		{
			get => _cif2bVisible;
			set => SetProperty(ref _cif2bVisible, value);
		}

		bool _detailGridVisible;
		public bool DetailGridVisible
		{
			get => _detailGridVisible;
			set => SetProperty(ref _detailGridVisible, value);
		}

		bool _difVisible;
		public bool DifVisible
		{
			get => _difVisible;
			set => SetProperty(ref _difVisible, value);
		}

		bool _firstButtonVisible;
		public bool FirstButtonVisible
		{
			get => _firstButtonVisible;
			set => SetProperty(ref _firstButtonVisible, value);
		}

		bool _infoVisible;
		public bool InfoVisible
		{
			get => _infoVisible;
			set => SetProperty(ref _infoVisible, value);
		}

		bool _lastButtonVisible;
		public bool LastButtonVisible
		{
			get => _lastButtonVisible;
			set => SetProperty(ref _lastButtonVisible, value);
		}

		bool _learnStartBtnVisible;
		public bool LearnStartBtnVisible
		{
			get => _learnStartBtnVisible;
			set => SetProperty(ref _learnStartBtnVisible, value);
		}

		bool _learnStartViewVisible;
		public bool LearnStartViewVisible
		{
			get => _learnStartViewVisible;
			set => SetProperty(ref _learnStartViewVisible, value);
		}

		bool _learnViewVisible;
		public bool LearnViewVisible
		{
			get => _learnViewVisible;
			set => SetProperty(ref _learnViewVisible, value);
		}

		bool _nextButtonVisible;
		public bool NextButtonVisible
		{
			get => _nextButtonVisible;
			set => SetProperty(ref _nextButtonVisible, value);
		}

		bool _noCardsVisible;
		public bool NoCardsVisible
		{
			get => _noCardsVisible;
			set => SetProperty(ref _noCardsVisible, value);
		}

		bool _noViewableVisible;
		public bool NoViewableVisible
		{
			get => _noViewableVisible;
			set => SetProperty(ref _noViewableVisible, value);
		}

		bool _pauseButtonVisible;
		public bool PauseButtonVisible
		{
			get => _pauseButtonVisible;
			set => SetProperty(ref _pauseButtonVisible, value);
		}

		bool _playButtonVisible;
		public bool PlayButtonVisible
		{
			get => _playButtonVisible;
			set => SetProperty(ref _playButtonVisible, value);
		}

		bool _practiceDeductPtsVisible;
		public bool PracticeDeductPtsVisible
		{
			get => _practiceDeductPtsVisible;
			set => SetProperty(ref _practiceDeductPtsVisible, value);
		}

		bool _practiceStartBtnVisible;
		public bool PracticeStartBtnVisible
		{
			get => _practiceStartBtnVisible;
			set => SetProperty(ref _practiceStartBtnVisible, value);
		}

		bool _practicepointsBtnsVisible;
		public bool PracticePointsBtnsVisible
		{
			get => _practicepointsBtnsVisible;
			set => SetProperty(ref _practicepointsBtnsVisible, value);
		}

		bool _practiceStartPtsVisible;
		public bool PracticeStartPtsVisible
		{
			get => _practiceStartPtsVisible;
			set => SetProperty(ref _practiceStartPtsVisible, value);
		}

		bool _practiceStartViewVisible;
		public bool PracticeStartViewVisible
		{
			get => _practiceStartViewVisible;
			set => SetProperty(ref _practiceStartViewVisible, value);
		}

		bool _practiceViewVisible;
		public bool PracticeViewVisible
		{
			get => _practiceViewVisible;
			set => SetProperty(ref _practiceViewVisible, value);
		}

		bool _prevButtonVisible;
		public bool PrevButtonVisible
		{
			get => _prevButtonVisible;
			set => SetProperty(ref _prevButtonVisible, value);
		}

		bool _qidVisible;
		public bool QidVisible
		{
			get => _qidVisible;
			set => SetProperty(ref _qidVisible, value);
		}

		bool _quizStartViewVisible;
		public bool QuizStartViewVisible
		{
			get => _quizStartViewVisible;
			set => SetProperty(ref _quizStartViewVisible, value);
		}

		bool _quizViewVisible;
		public bool QuizViewVisible
		{
			get => _quizViewVisible;
			set => SetProperty(ref _quizViewVisible, value);
		}

		bool _resetGridVisible;
		public bool ResetGridVisible
		{
			get => _resetGridVisible;
			set => SetProperty(ref _resetGridVisible, value);
		}

		bool _startButtonVisible;
		public bool StartButtonVisible
		{
			get => _startButtonVisible;
			set => SetProperty(ref _startButtonVisible, value);
		}

		bool _stopButtonVisible;
		public bool StopButtonVisible
		{
			get => _stopButtonVisible;
			set => SetProperty(ref _stopButtonVisible, value);
		}

		bool _tifVisible;
		public bool TifVisible
		{
			get => _tifVisible;
			set => SetProperty(ref _tifVisible, value);
		}

		bool _viewedViewVisible;
		public bool ViewedViewVisible
		{
			get => _viewedViewVisible;
			set => SetProperty(ref _viewedViewVisible, value);
		}

		bool _wordViewVisible;
		public bool WordViewVisible
		{
			get => _wordViewVisible;
			set => SetProperty(ref _wordViewVisible, value);
		}
		#endregion End Properties

		/// <summary>
		/// Keeps the page and wires the commands. The three start commands share Start, which
		/// branches on Settings.Mode, and the four navigation commands pass a POS value to
		/// PerformBtnAction.
		/// </summary>
		public DeckTabViewModel(DeckTabPage decktab)
		{
			this.DeckTabPage = decktab;

			ABtnCmd = new Command(ABtn);
			BBtnCmd = new Command(BBtn);
			CBtnCmd = new Command(CBtn);
			DBtnCmd = new Command(DBtn);
			EBtnCmd = new Command(EBtn);
			DeleteQuizCmd = new AsyncCommand<string>(DeleteQuizAsync);
			FirstBtnCmd = new Command(() => PerformBtnAction(POS.First));
			LastBtnCmd = new Command(() => PerformBtnAction(POS.Last));
			NBtnCmd = new Command(NBtn);
			NextBtnCmd = new Command(() => PerformBtnAction(POS.Next));
			PauseBtnCmd = new Command(PauseBtn);
			PlayBtnCmd = new Command(PlayBtn);
			PrevBtnCmd = new Command(() => PerformBtnAction(POS.Prev));
			ReducePointsByOneCmd = new Command(ReducePointsByOne);
			ReducePointsToZeroCmd = new AsyncCommand(ReducePointsToZeroAsync);
			StartLearnCmd = new Command(Start);
			StartPracticeCmd = new Command(Start);
			StartQuizCmd = new Command(Start);
			StopBtnCmd = new AsyncCommand(StopBtnAsync);
			WordGridClickedCmd = new Command(WordGridClicked);
			YBtnCmd = new Command(YBtn);

		}

		private DeckTabPage DeckTabPage;

		/// <summary>
		/// Speaks text in a Japanese voice and returns when speech ends or is cancelled. Empty or
		/// null text returns at once, before ctsAudio is replaced.
		/// </summary>
		private async Task SayJapaneseAsync(string msg)
		{
			if (string.IsNullOrEmpty(msg))
				return;

			IEnumerable<Locale> allLocales = await TextToSpeech.GetLocalesAsync();

			Locale targetLocale;
			SpeechOptions options;

			if (Device.RuntimePlatform == "iOS")
			{
				// On iOS the locale is matched by its name; elsewhere by its country code,
				// accepting either the two- or three-letter form. If nothing matches, targetLocale
				// stays null and goes into the options as it is.
				targetLocale = allLocales.FirstOrDefault(x => x.Name == "ja-JP");
				options = new SpeechOptions()
				{
					Volume = 1.0f,
					Pitch = 1.0f,
					Locale = targetLocale
				};
			}
			else
			{
				targetLocale = allLocales.FirstOrDefault(x => x.Country == "JP" || x.Country == "JPN");
				options = new SpeechOptions()
				{
					Volume = 1.0f,
					Pitch = 1.0f,
					Locale = targetLocale
				};
			}

			// A fresh source per utterance, replacing the last one, so CancelSpeech stops this
			// utterance.
			ctsAudio = new CancellationTokenSource();

			// Only SpeakAsync is guarded: a failure there is reported through Helper.RegisterCrash
			// and swallowed so the card flow carries on, while an exception from GetLocalesAsync
			// still reaches the caller.
			try
			{ await TextToSpeech.SpeakAsync(msg, options, ctsAudio.Token); }
			catch (Exception ex)
			{
				Helper.RegisterCrash(ex, new Dictionary<string, string>
				{
					{ "Audio", "Exception" },
					{ "Device Model", DeviceInfo.Model },
					{ "Exception", ex.ToString() }
				});
			};
		}

		/// <summary>
		/// English counterpart of SayJapaneseAsync: en-US by locale name on iOS, the first locale
		/// with country GB elsewhere, with the same cancellation source and error handling.
		/// </summary>
		private async Task SayEnglishAsync(string msg)
		{
			if (string.IsNullOrEmpty(msg))
				return;

			IEnumerable<Locale> allLocales = await TextToSpeech.GetLocalesAsync();

			Locale targetLocale;
			SpeechOptions options;

			if (Device.RuntimePlatform == "iOS")
			{
				targetLocale = allLocales.FirstOrDefault(x => x.Name == "en-US");
				options = new SpeechOptions()
				{
					Volume = 1.0f,
					Pitch = 1.0f,
					Locale = targetLocale
				};
			}
			else
			{
				targetLocale = allLocales.FirstOrDefault(x => x.Country == "GB");
				options = new SpeechOptions()
				{
					Volume = 1.0f,
					Pitch = 1.0f,
					Locale = targetLocale
				};
			}

			ctsAudio = new CancellationTokenSource();

			try
			{ await TextToSpeech.SpeakAsync(msg, options, ctsAudio.Token); }
			catch (Exception ex)
			{
				Helper.RegisterCrash(ex, new Dictionary<string, string>
				{
					{ "Audio", "Exception" },
					{ "Device Model", DeviceInfo.Model },
					{ "Exception", ex.ToString() }
				});
			};
		}

		/// <summary>
		/// Handles First, Last, Next and Prev. Both text colours are set to the word background
		/// resource and speech is cancelled before the jump is recorded.
		/// </summary>
		public void PerformBtnAction(POS pos)
		{
			PhraseTextColor = (Color)Application.Current.Resources["WordBackgroundColor"];
			MeaningTextColor = (Color)Application.Current.Resources["WordBackgroundColor"];
			CancelSpeech();
			switch (pos)
			{
				case POS.First:
					reposition = POS.First;
					break;

				case POS.Last:
					reposition = POS.Last;
					break;

				case POS.Next:
					reposition = POS.Next;
					break;

				case POS.Prev:
					reposition = POS.Prev;
					break;

				// NoChange and any other value throw, since a jump has to name a target.
				default:
					throw new InvalidEnumArgumentException("Unhandled value");
			}
			// Zeroing the timer along with setting reposition ends the running countdown, so
			// ShowCard returns and the next GetCards pass shows the card ArrangeCardOrder computes
			// from reposition.
			timerSeconds = 0;
		}

		/// <summary>
		/// Resumes the countdown: the loops in ShowPhraseHeading and ShowPhraseDetail go back to
		/// decrementing timerSeconds once App.showCard is Running.
		/// </summary>
		public void PlayBtn()
		{
			App.showCard = STATUS.Running;

			PlayButtonVisible = false;
			PauseButtonVisible = true;
		}

		/// <summary>
		/// Cancels speech, then pauses. The countdown loops keep polling every 100 ms without
		/// decrementing until play, a tap on the word grid, a jump or a stop.
		/// </summary>
		public void PauseBtn()
		{
			CancelSpeech();
			App.showCard = STATUS.Paused;
			PlayButtonVisible = true;
			PauseButtonVisible = false;
		}

		/// <summary>
		/// Runs from a quiz history row with the quiz id as text. After confirmation it deletes
		/// that history through App.DB, converting the id with Convert.ToInt32, which throws on
		/// non-numeric text, and rebuilds the list with UpdateQuizDetails.
		/// </summary>
		async Task DeleteQuizAsync(string quizId)
		{
			if (await Shell.Current.DisplayAlert("Delete Quiz", $"\nDo you want to delete the results for Quiz {quizId}\n", "OK", "Cancel"))
			{
				App.DB.DeleteQuizHistory(Convert.ToInt32(quizId));
				UpdateQuizDetails();
			}
		}

		/// <summary>
		/// Toggles button A's weight on the current card and clears any other applied button, so at
		/// most one of A to E counts at a time. Example with ABtn 1 and BBtn 2 on a card at 3
		/// points with B applied: A adds 1 to make 4, B's removal leaves 2, and A is "E"; pressing
		/// A again gives 1.
		/// </summary>
		public void ABtn()
		{
			if (ABtnState == "E")
			{ phrase.Points -= Settings.ABtn; ABtnState = "D"; }
			else { phrase.Points += Settings.ABtn; ABtnState = "E"; }

			if (BBtnState == "E") { phrase.Points -= Settings.BBtn; BBtnState = "D"; }
			if (CBtnState == "E") { phrase.Points -= Settings.CBtn; CBtnState = "D"; }
			if (DBtnState == "E") { phrase.Points -= Settings.DBtn; DBtnState = "D"; }
			if (EBtnState == "E") { phrase.Points -= Settings.EBtn; EBtnState = "D"; }

			// The new total is saved first so that the viewable list reloaded from Settings.Mode
			// and Settings.Pts reflects it.
			App.DB.SetPoints(phrase.PhraseId, phrase.Points);
			App.viewablePhrases = App.DB.GetViewablePhrases(Settings.Mode, Settings.Pts, true);
			// new string cannot take a negative count, so zero or negative points show no stars.
			Cif2aInfo = phrase.Points > 0 ? new string('☆', phrase.Points) : string.Empty;
		}

		/// <summary>
		/// Same toggle as ABtn for button B, weighted by Settings.BBtn and clearing whichever of A,
		/// C, D or E was applied.
		/// </summary>
		public void BBtn()
		{ 
			if (BBtnState == "E")
			{ phrase.Points -= Settings.BBtn; BBtnState = "D"; }
			else { phrase.Points += Settings.BBtn; BBtnState = "E"; }

			if (ABtnState == "E") { phrase.Points -= Settings.ABtn; ABtnState = "D"; }
			if (CBtnState == "E") { phrase.Points -= Settings.CBtn; CBtnState = "D"; }
			if (DBtnState == "E") { phrase.Points -= Settings.DBtn; DBtnState = "D"; }
			if (EBtnState == "E") { phrase.Points -= Settings.EBtn; EBtnState = "D"; }

			App.DB.SetPoints(phrase.PhraseId, phrase.Points);
			App.viewablePhrases = App.DB.GetViewablePhrases(Settings.Mode, Settings.Pts, true);
			Cif2aInfo = phrase.Points > 0 ? new string('☆', phrase.Points) : string.Empty;
		}

		/// <summary>
		/// Same toggle as ABtn for button C, weighted by Settings.CBtn and clearing whichever of A,
		/// B, D or E was applied.
		/// </summary>
		public void CBtn()
		{
			if (CBtnState == "E")
			{ phrase.Points -= Settings.CBtn; CBtnState = "D"; }
			else { phrase.Points += Settings.CBtn; CBtnState = "E"; }

			if (ABtnState == "E") { phrase.Points -= Settings.ABtn; ABtnState = "D"; }
			if (BBtnState == "E") { phrase.Points -= Settings.BBtn; BBtnState = "D"; }
			if (DBtnState == "E") { phrase.Points -= Settings.DBtn; DBtnState = "D"; }
			if (EBtnState == "E") { phrase.Points -= Settings.EBtn; EBtnState = "D"; }

			App.DB.SetPoints(phrase.PhraseId, phrase.Points);
			App.viewablePhrases = App.DB.GetViewablePhrases(Settings.Mode, Settings.Pts, true);
			Cif2aInfo = phrase.Points > 0 ? new string('☆', phrase.Points) : string.Empty;
		}

		/// <summary>
		/// Same toggle as ABtn for button D, weighted by Settings.DBtn and clearing whichever of A,
		/// B, C or E was applied.
		/// </summary>
		public void DBtn()
		{
			if (DBtnState == "E")
			{ phrase.Points -= Settings.DBtn; DBtnState = "D"; }
			else { phrase.Points += Settings.DBtn; DBtnState = "E"; }

			if (ABtnState == "E") { phrase.Points -= Settings.ABtn; ABtnState = "D"; }
			if (BBtnState == "E") { phrase.Points -= Settings.BBtn; BBtnState = "D"; }
			if (CBtnState == "E") { phrase.Points -= Settings.CBtn; CBtnState = "D"; }
			if (EBtnState == "E") { phrase.Points -= Settings.EBtn; EBtnState = "D"; }

			App.DB.SetPoints(phrase.PhraseId, phrase.Points);
			App.viewablePhrases = App.DB.GetViewablePhrases(Settings.Mode, Settings.Pts, true);
			Cif2aInfo = phrase.Points > 0 ? new string('☆', phrase.Points) : string.Empty;
		}

		/// <summary>
		/// Same toggle as ABtn for button E, weighted by Settings.EBtn and clearing whichever of A
		/// to D was applied.
		/// </summary>
		public void EBtn()
		{
			if (EBtnState == "E")
			{ phrase.Points -= Settings.EBtn; EBtnState = "D"; }
			else { phrase.Points += Settings.EBtn; EBtnState = "E"; }

			if (ABtnState == "E") { phrase.Points -= Settings.ABtn; ABtnState = "D"; }
			if (BBtnState == "E") { phrase.Points -= Settings.BBtn; BBtnState = "D"; }
			if (CBtnState == "E") { phrase.Points -= Settings.CBtn; CBtnState = "D"; }
			if (DBtnState == "E") { phrase.Points -= Settings.DBtn; DBtnState = "D"; }

			App.DB.SetPoints(phrase.PhraseId, phrase.Points);
			App.viewablePhrases = App.DB.GetViewablePhrases(Settings.Mode, Settings.Pts, true);
			Cif2aInfo = phrase.Points > 0 ? new string('☆', phrase.Points) : string.Empty;
		}

		/// <summary>
		/// Records score 0 for the current card in the database and in the list entry at
		/// App.cIndex, then reloads the list and redraws the tally. When NBtnState is already "E"
		/// only the reload and tally run.
		/// </summary>
		public void NBtn()
		{
			if (NBtnState == "D")
			{
				NBtnState = "E"; App.DB.UpdatePhrase(Japanese.Enums.PHRASE.SC, false, phrase.PhraseId);
				App.viewablePhrases[App.cIndex].Score = 0; YBtnState = "D";
			}
			App.viewablePhrases = App.DB.GetViewablePhrases(Settings.Mode, Settings.Pts, true);
			// Tally from the reloaded list: cards with Score 1, then cards marked Viewed.
			Cif2bInfo =
				App.viewablePhrases.Where(x => x.Score == 1).Count().ToString() + " : " +
				App.viewablePhrases.Where(x => x.Viewed == true).Count().ToString();
		}

		/// <summary>
		/// Mirror of NBtn that records score 1 and sets NBtnState back to "D".
		/// </summary>
		public void YBtn()
		{
			if (YBtnState == "D")
			{ YBtnState = "E"; App.DB.UpdatePhrase(PHRASE.SC, true, phrase.PhraseId); App.viewablePhrases[App.cIndex].Score = 1; NBtnState = "D"; }
			App.viewablePhrases = App.DB.GetViewablePhrases(Settings.Mode, Settings.Pts, true);
			Cif2bInfo =
				App.viewablePhrases.Where(x => x.Score == 1).Count().ToString() + " : " +
				App.viewablePhrases.Where(x => x.Viewed == true).Count().ToString();
		}

		#region Start, Stop Buttons

		/// <summary>
		/// Static, so it works only on App state: deducts points through App.DB and reloads the
		/// viewable list, which the next GetCards pass then checks.
		/// </summary>
		public static void ReducePointsByOne()
		{
			App.DB.ReducePointsByOne();
			App.viewablePhrases = App.DB.GetViewablePhrases(Settings.Mode, Settings.Pts, true);
		}

		/// <summary>
		/// Asks first; on No nothing is changed. On Yes all points are cleared through App.DB and
		/// the viewable list reloaded.
		/// </summary>
		public static async Task ReducePointsToZeroAsync()
		{
			bool answer = await Application.Current.MainPage.DisplayAlert("Reset points", "\nDo you wish to reset the number of points for all cards in the deck to zero?\n", "Yes", "No");
			if (!answer) return;
			App.DB.ReducePointsToZero();
			App.viewablePhrases = App.DB.GetViewablePhrases(Settings.Mode, Settings.Pts, true);
		}

		/// <summary>
		/// Starts a run in the current mode. Running status makes the mode checks return true, so
		/// the next GetCards pass picks and shows a card.
		/// </summary>
		public void Start()
		{
			App.showCard = STATUS.Running;

			ScreenTimeStopWatch.StartScreenTimeStopwatch();

			// Makes ArrangeCardOrder restart from the first or last card instead of stepping on
			// from the old index.
			App.cardOrderChanged = true;
			LearnViews = 0;
			PracticeViews = 0;
			QuizViews = 0;

			switch (Settings.Mode)
			{
				case MO.Practice:
					// The baseline is taken only before any card has been viewed, so continuing a
					// practice compares against the original total.
					if (!App.cardsViewed)
					{
						pointsCount = App.DB.GetSelectedPhrases().Where(x => x.Hidden == false).Sum(x => x.Points);
					}
					App.viewablePhrases = App.DB.GetViewablePhrases(Settings.Mode, Settings.Pts, true);
					break;

				case MO.Quiz:
					// The quiz number rises here, which is why the stopped Quiz view offers
					// Settings.Quiz + 1 as the next quiz.
					Settings.Quiz++;
					// Resets the per-card viewed and score state in the database before reloading;
					// IsQuizRunning ends a quiz once no viewable card has a null Score.
					App.DB.UpdatePhraseSetViewedFalse();
					App.DB.UpdatePhraseSetScoreNull();
					App.viewablePhrases = App.DB.GetViewablePhrases(Settings.Mode, Settings.Pts, true);
					App.SetResourceColors();
					break;

				default:
					break;
			}
		}

		/// <summary>
		/// Command entry point for the stop button; all the work is in StopAsync.
		/// </summary>
		public async Task StopBtnAsync()
		{
			await StopAsync();
		}

		/// <summary>
		/// Stops a run, logs its views and stops the screen-time stopwatch. In Quiz mode the user
		/// must confirm first.
		/// </summary>
		private async Task StopAsync()
		{
			CancelSpeech();

			if(Settings.Mode.IsQuiz())
			{
				// Pausing while the dialog is up holds the countdown. Choosing Cancel sets Running
				// whatever the state was before and returns without stopping.
				App.showCard = STATUS.Paused;
				if (await Shell.Current.DisplayAlert($"Stop Quiz {Settings.Quiz}", "\nPlease confirm\n", "OK", "Cancel"))
				{
					// OK records the final tally: cards with Score 1 and cards marked Viewed.
					App.DB.AddQuizHistory(Settings.Quiz,
						App.viewablePhrases.Where(x => x.Score == 1).Count(),
						App.viewablePhrases.Where(x => x.Viewed == true).Count());
					UpdateQuizDetails();
				}
				else
				{
					App.showCard = STATUS.Running;
					return;
				}
			}

			App.showCard = STATUS.Stopped;
			App.SetResourceColors();
			ScreenTimeStopWatch.StopScreenTimeStopwatch();
			// Views are logged only when at least one card was shown in this run.
			if ((LearnViews + PracticeViews + QuizViews) > 0)
				await Helper.LogViews(LearnViews, PracticeViews, QuizViews);
		}

		#endregion Start, Stop Buttons

		/// <summary>
		/// Does nothing when no speech has started, since a null source coalesces to true, or when
		/// the latest source is already cancelled.
		/// </summary>
		public void CancelSpeech()
		{
			if (ctsAudio?.IsCancellationRequested ?? true)
				return;
			ctsAudio.Cancel();
		}

		/// <summary>
		/// A tap on the word area cancels speech. While paused it leaves a flag for the countdown
		/// loop; otherwise zeroing the timer skips the rest of the current stage.
		/// </summary>
		private void WordGridClicked()
		{
			CancelSpeech();
			if (App.showCard.Paused())
			{
				WordGridClickedWhenTimerPaused = true;
				return;
			}
			timerSeconds = 0;
		}

		#region Check for Cards

		/// <summary>
		/// One pass of the card loop: refreshes the counts and messages, then lets the mode check
		/// decide whether to show a card now.
		/// </summary>
		public async Task CheckAvailability()
		{
			// Check status of currently selected cards

			hiddenCount = App.selectedPhrases.Where(x => x.Hidden == true).Count();
			removedCount = App.selectedPhrases.Where(x => x.Hidden == false).Where(x => x.Points > Settings.Pts).Count();
			selectedCount = App.selectedPhrases.Count();
			selectedPoints = App.selectedPhrases.Where(x => x.Hidden == false).Sum(x => x.Points);
			viewableCount = App.viewablePhrases.Count();

			hiddenMsg = hiddenCount == 0 ? "" :
				hiddenCount == 1 ? $"The card you cannot see has been tagged as Hidden by you." :
				$"The {hiddenCount} card{hiddenCount.S()} you cannot see have been tagged as Hidden by you.";

			selCdsMsg = $"{selectedCount} card{selectedCount.S()}";

			// With no cards selected the no-cards message is shown and no card is picked.
			if (selectedCount == 0)
			{
				await NoSelected();
				return;
			}

			// Switch and test for viewable phrases for each mode

			bool success = false;
			// A true result means a card should be shown now; a false result means a message view
			// was put up, the run was stopped, or the quiz was ended.
			switch (Settings.Mode)
			{
				case MO.Learn:

					success = await IsLearnRunning();
					break;

				case MO.Practice:

					success = await IsPracticeRunning();
					break;

				case MO.Quiz:

					success = await IsQuizRunning();
					break;

				// Any other mode shows a card without a check.
				default:
					success = true;
					break;
			}

			if (success)
				await PickCard();
		}

		/// <summary>
		/// Main card loop of a visit, run by OnAppearing. It never sleeps itself: a stopped screen
		/// is paced by the 500 ms delay in SetMessageAsync, about two passes a second, and a
		/// running one by the length of ShowCard. The token is checked only between passes, so
		/// cancelling lets the current pass finish.
		/// </summary>
		public async Task GetCards(CancellationToken ct)
		{
			while (!ct.IsCancellationRequested)
			{
				App.viewablePhrases = App.DB.GetViewablePhrases(Settings.Mode, Settings.Pts, false);
				await CheckAvailability();
			}
		}

		/// <summary>
		/// Learn needs no check while running or paused and returns true so a card is picked. While
		/// stopped it shows, in this order, the all-hidden message, the none-viewable message or
		/// the start view, and returns false.
		/// </summary>
		private async Task<bool> IsLearnRunning()
		{
			if (App.showCard.Stopped())
			{
				// The start button appears only when there is something to view.
				LearnStartBtnVisible = viewableCount != 0;

				if (selectedCount == hiddenCount)
				{
					await SetMessageAsync("NoCards", "Learn Mode", $"All of the cards you have selected you tagged as hidden so there are no cards for you to view.\n\nTo view cards, go to the Deck screen to select additional cards or remove the hidden tag from cards you have selected.");
					return false;
				}

				if (viewableCount == 0)
				{
					await SetMessageAsync("NoCards", "Learn Mode", $"You have no cards viewable out of {selCdsMsg}. {hiddenMsg}");
					return false;
				}

				if (viewableCount > 0)
				{
					// The button reads Continue Learning once any card has been viewed.
					await SetMessageAsync("Learn",
						"Learn Mode",
						$"You have {viewableCount} card{viewableCount.S()} viewable out of {selCdsMsg}. {hiddenMsg}",
						App.cardsViewed ? "Continue Learning" : "Start Learning");
					return false;
				}
			}

			return true;
		}

		private async Task<bool> IsPracticeRunning()
		{
			// Running with nothing viewable ends the run: it shows the reset offer and sets
			// Stopped, so later passes take the stopped branch.
			if (App.showCard.Running())
			{
				if (App.viewablePhrases.Any())
				{
					return true;
				}

				await SetMessageAsync("NoCards", "Practice Mode",
					$"You've viewed all the cards in the deck that have less than {Settings.Pts} point{Settings.Pts.S()}" +
					$" Go to the Deck screen to select additional cards, wait until the point scores are reduced automatically" +
					$" or click on the button below",
					"Reset all deck card points to zero");

				App.showCard = STATUS.Stopped;
				return false;
			}

			// While stopped, the start view reports viewable cards and total points against the
			// baseline and offers start or continue.
			if (App.showCard.Stopped())
			{
				PracticeStartBtnVisible = (App.viewablePhrases.Any());
				PracticeStartPtsVisible = selectedPoints > 0;
				string pointMsg1 = $"{selectedPoints} point{selectedPoints.S()}";
				// The message compares current points with the baseline. If the practice started
				// at 12 points and now has 15, it says 3 more; at 9, it says 3 fewer.
				string pointMsg2 = (!App.cardsViewed) ? "" :
					selectedPoints == pointsCount ? $" This is the same number as when you started your practice." :
					selectedPoints < pointsCount ? $" This is {pointsCount - selectedPoints} fewer than when you started your practice." :
					$" This is {selectedPoints - pointsCount} more than when you started your practice.";
				// Empty when Settings.Pts is 0.
				string pointMsg3 = (Settings.Pts == 0) ? "" : $" When the point count of any card goes above {Settings.Pts}," +
					$" then that card will be temporarily removed from the view.";

				// No viewable cards and nothing hidden still uses the Practice start view rather
				// than NoCards, since the message text points the user to buttons for deducting
				// points.
				if (App.viewablePhrases.Count() == 0 && hiddenCount == 0)
				{
					await SetMessageAsync("Practice", "Practice Mode",
						$"You have no cards viewable out of {selCdsMsg}. {hiddenMsg}.\n\nYou can wait until card points are automatically deducted, click one of the buttons below to immediately deduct points, or go to the Deck screen and add more new cards to the deck.",
						App.cardsViewed ? "Continue Practice" : "Start Practice ");
					return false;
				}

				if (selectedCount == hiddenCount)
				{
					await SetMessageAsync("NoCards", "Practice Mode", $"All of the cards you have selected you tagged as hidden so there are no cards for you to view. To view cards, go to the Deck screen to select additional cards or remove the hidden tag from cards you have selected.");
					return false;
				}

				if (App.viewablePhrases.Any())
				{
					// A single viewable card is called one card; any other count is given as a
					// number.
					string viewableMsg1 = (App.viewablePhrases.Count() == 1) ? "one card" : $"{App.viewablePhrases.Count()} card{App.viewablePhrases.Count().S()}";
					string viewableMsg2 = (App.viewablePhrases.Count() == 1) ?
						$"The card in your deck has a total of {pointMsg1} {pointMsg2} {pointMsg3}" :
						$"The cards in your deck have a total of {pointMsg1} {pointMsg2} {pointMsg3}";

					await SetMessageAsync("Practice",
						"Practice Mode",
						$"You have {viewableMsg1} viewable out of {selCdsMsg}. {hiddenMsg}.\n\n{viewableMsg2}",
						App.cardsViewed ? "Continue Practice" : "Start Practice ");
					return false;
				}
				return true;
			}
			// Paused falls through to true.
			return true;
		}

		private async Task<bool> IsQuizRunning()
		{
			// Viewable cards not yet scored in this quiz.
			var njv = App.viewablePhrases.Where(x => x.Score == null).Count();

			// A running quiz with no unscored viewable card is over: StopAsync asks for
			// confirmation and records the result.
			if (App.showCard.Running() && App.viewablePhrases != null && njv == 0)
			{
				await StopAsync();
				return false;
			}

			if (selectedCount == hiddenCount)
			{
				await SetMessageAsync("NoCards", "Quiz Mode", $"All of the cards you selected have previously been tagged as hidden, so there are no cards for you to view.\n\nTo view cards, go to the Cards screen to select additional cards or remove the hidden tag from cards you have selected.");
				return false;
			}

			// While stopped the start view offers the next quiz number, because Start increments
			// Settings.Quiz.
			if (App.showCard.Stopped())
			{
				string viewableMsg1 = $"{viewableCount} card{viewableCount.S()}";

				await SetMessageAsync("Quiz", "Quiz Mode",
					$"You have {viewableMsg1} viewable out of {selCdsMsg}. {hiddenMsg}",
					$"Start Quiz {Settings.Quiz + 1}");
				return false;
			}
			// Running with unscored cards, or paused, lets a card be picked.
			return true;
		}

		/// <summary>
		/// Shown whenever App.selectedPhrases is empty; the title carries the mode name from
		/// Settings.Mode.Text().
		/// </summary>
		private async Task NoSelected()
		{
			await SetMessageAsync("NoCards", Settings.Mode.Text() + " Mode", "You don't have any cards selected for the deck.\n\nTo select cards, please go to the Cards screen and select cards for the deck");
		}

		/// <summary>
		/// msgType selects which single start or message view is visible; any other value hides
		/// them all. The word view is hidden and the page title shown.
		/// </summary>
		private async Task SetMessageAsync(string msgType, string msg1 = "", string msg2 = "", string btnText = "")
		{
			Btn1Text = btnText;
			Msg1 = msg1;
			Msg2 = msg2;

			// The deduct-points controls follow the points-reduction setting, whatever message is
			// shown.
			PracticeDeductPtsVisible = (int)Settings.Prt > 0;
			WordViewVisible = false;
			LearnStartViewVisible = (msgType == "Learn");
			NoCardsVisible = msgType == "NoCards";
			NoViewableVisible = msgType == "NoViewable";
			PracticeStartViewVisible = msgType == "Practice";
			QuizStartViewVisible = msgType == "Quiz";
			PageTitleVisible = true;

			// This delay paces the GetCards loop while a message is on screen.
			await Task.Delay(500);
		}

		#endregion Check for Cards

		#region Show First Message

		/// <summary>
		/// Per instance, so the welcome shows at most once per view model even though OnAppearing
		/// runs on every visit.
		/// </summary>
		private bool DidShowFirstMessage { get; set; } = false;

		/// <summary>
		/// Acts only on the first launch ever, as VersionTracking reports it. If no card is
		/// selected yet, a card set is switched on through App.DB and App.selectedPhrases reloaded
		/// before the welcome alert, so the first CheckAvailability pass finds cards.
		/// </summary>
		public async Task ShowFirstMessageAsync()
		{
			if (VersionTracking.IsFirstLaunchEver)
			{
				if (!DidShowFirstMessage)
				{
					if ((App.selectedPhrases?.Count ?? 0) == 0)
					{
						App.DB.UpdateCardSetIsToggled(true, 171);
						App.selectedPhrases = App.DB.GetSelectedPhrases();
					}

					await Application.Current.MainPage.DisplayAlert("Welcome to the Deck",
						"\nAs it's your first time here we selected some cards for you" +
						" and set setting to their default values.\n\nYou can change the" +
						" cards in your deck anytime on the Cards screen and you can" +
						" change the settings on the settings screen\n\nTo learn more" +
						" about how to use this screen, click the Help icon at the bottom of" +
						" this screen and then tap on the > on the row marked \"Deck\"\n", "Ok");
					DidShowFirstMessage = true;
				}
			}
		}

		#endregion Show First Message

		#region Card Related

		/// <summary>
		/// Starts the checker for the availability of cards
		/// </summary>
		public async Task OnAppearing()
		{
			await ShowFirstMessageAsync();

			// Checked only when either spoken-audio setting is on.
			if (Settings.Audp || Settings.Audm)
				DependencyService.Get<ISoundMethods>().IsDeviceSilent();

			// Only the view for the current mode is shown.
			LearnViewVisible = Settings.Mode.IsLearn();
			PracticeViewVisible = Settings.Mode.IsPractice();
			QuizViewVisible = Settings.Mode.IsQuiz();

			// Pointless to have card order buttons when card order is random
			FirstButtonVisible = !(Settings.Mode.IsQuiz()) && Settings.Co != CO.Random;
			PrevButtonVisible = !(Settings.Mode.IsQuiz()) && Settings.Co != CO.Random;

			PauseButtonVisible = true;
			PlayButtonVisible = false;
			NextButtonVisible = !(Settings.Mode.IsQuiz()) && Settings.Co != CO.Random;
			LastButtonVisible = !(Settings.Mode.IsQuiz()) && Settings.Co != CO.Random;
			StopButtonVisible = true;

			// Each caption shows that button's point weight followed by a star.
			if (Settings.Mode.IsPractice())
			{
				ABtnText = Settings.ABtn.ToString() + " ☆";
				BBtnText = Settings.BBtn.ToString() + " ☆";
				CBtnText = Settings.CBtn.ToString() + " ☆";
				DBtnText = Settings.DBtn.ToString() + " ☆";
				EBtnText = Settings.EBtn.ToString() + " ☆";
				OneBtnVisible = Settings.Btns == BTN.One;
				OneBtnVisible = TwoBtnsVisible = Settings.Btns == BTN.Two;
				OneBtnVisible = TwoBtnsVisible = ThreeBtnsVisible = Settings.Btns == BTN.Three;
				OneBtnVisible = TwoBtnsVisible = ThreeBtnsVisible = FourBtnsVisible = Settings.Btns == BTN.Four;
				OneBtnVisible = TwoBtnsVisible = ThreeBtnsVisible = FourBtnsVisible = FiveBtnsVisible = Settings.Btns == BTN.Five;
			}

			// Quiz shows its scoring buttons and the recent results straight away.
			if (Settings.Mode.IsQuiz())
			{
				QuizBtnsVisible = true;
				UpdateQuizDetails();
			}
			// A fresh source each visit, shared by the points timer and GetCards below.
			cts = new CancellationTokenSource();

			// Prt Never means no points reduction, so no timer is started for it.
			if (Settings.Mode.IsPractice() && Settings.Prt != PRT.Never)
			{
				runPointsChecker = true;
				// Device.StartTimer keeps firing every Prt seconds while the callback returns
				// true. OnDisappearingAsync clears runPointsChecker and cancels this visit's cts,
				// and that ends the timer, so a timer never outlives its own visit.
				var token = cts.Token;
				Device.StartTimer(TimeSpan.FromSeconds(Settings.Prt.Val()),
					() => {
						if (runPointsChecker && !token.IsCancellationRequested)
						{
							if (App.selectedPhrases != null)
							{
								// The viewable list and the stars are refreshed only when the
								// points reduction reports true, and that refresh runs on the main
								// thread. The list is refreshed with no card shown too, so a start
								// view waiting for deducted points can offer Start. The shown card
								// takes its points from the reloaded list before its stars are drawn.
								if (App.DB.ReducePoints(App.selectedPhrases))
								{
									Device.BeginInvokeOnMainThread(() =>
									{
										App.viewablePhrases = App.DB.GetViewablePhrases(Settings.Mode, Settings.Pts, true);
										if (phrase != null)
										{
											phrase.Points = App.selectedPhrases.FirstOrDefault(x => x.PhraseId == phrase.PhraseId)?.Points ?? phrase.Points;
											Cif2aInfo = new string('☆', phrase.Points);
										}
									});
								}
							}
							return true;
						}
						return false;
					});
			}
			// Start later starts this stopwatch and StopAsync stops it; OnDisappearingAsync saves
			// and disposes of it.
			ScreenTimeStopWatch.InitializeScreenTimeStopwatch();
			// Awaited last, so OnAppearing does not complete until OnDisappearingAsync cancels cts
			// and the current pass finishes.
			await GetCards(cts.Token);
		}

		/// <summary>
		/// Stops the checker for the availability of cards
		/// </summary>
		public async Task OnDisappearingAsync()
		{
			// Ends a visit. Clearing runPointsChecker and cancelling cts ends the points timer and
			// the GetCards loop, and zeroing the timer ends a running countdown unless it is
			// paused.
			try
			{
				runPointsChecker = false;
				timerSeconds = 0;
				cts.Cancel();
				// Only a running session is stopped; in Quiz this shows the confirm dialog, and
				// choosing Cancel there sets Running again.
				if (App.showCard.Running())
					await StopAsync();
				ScreenTimeStopWatch.StopScreenTimeStopwatchAndToDatabase();
				ScreenTimeStopWatch.KillScreenTimeStopwatch();
			}
			catch (Exception ex)
			{
				// cts is null if OnAppearing never ran, and Cancel then throws; like any failure
				// here it is reported and swallowed.
				Helper.RegisterCrash(ex, new Dictionary<string, string>
				{
					{ "OnDisappearingAsync", "Exception" },
					{ "Device Model", DeviceInfo.Model },
					{ "Exception", ex.ToString() }
				});
			}
		}

		/// <summary>
		/// Sets App.cIndex for the sequential orders and returns true, or false after reporting a
		/// failure. IsFirstToLast picks the direction.
		/// </summary>
		public bool ArrangeCardOrder(bool IsFirstToLast)
		{
			// This wraps around in both directions. With 3 cards, forward from index 2 gives 0 and
			// backward from 0 gives 2; forward also wraps from past the end, when scoring has
			// shrunk the list. When it does not wrap, it also writes App.cIndex itself, and the
			// caller then writes the same value again.
			int GetNextCIndex(bool i, int cIndexLast)
			{
				if (i)
					return (App.cIndex < cIndexLast) ? App.cIndex = App.cIndex + 1 : 0;
				return (App.cIndex != 0) ? App.cIndex = App.cIndex - 1 : cIndexLast;
			}

			try
			{
				// -1 when the list is empty.
				int cIndexLast = App.viewablePhrases.Count - 1;

				// Start sets App.cardOrderChanged, so the first card of a run is the first or the
				// last, depending on direction.
				if (App.cardOrderChanged)
				{
					App.cIndex = (IsFirstToLast) ? 0 : cIndexLast;
					App.cardOrderChanged = false;
					return true;
				}

				// A jump from PerformBtnAction is used once. Next and Prev do not wrap here;
				// SetPositionButtons hides Next and Last at the last index and First and Prev at
				// index 0.
				if (reposition != POS.NoChange)
				{
					App.cIndex = reposition switch
					{
						POS.First => 0,
						POS.Last => cIndexLast,
						POS.Prev => (App.cIndex < 0) ? 0 : App.cIndex - 1,
						POS.Next => App.cIndex + 1,
						_ => throw new InvalidEnumArgumentException("Unhandled value"),
					};
					reposition = POS.NoChange;
					return true;
				}

				int newPts;

				// Learn, Quiz and Practice without Adp step one card in the chosen direction.
				if (Settings.Mode.IsLearn() || Settings.Mode.IsQuiz() || (Settings.Mode.IsPractice() && !Settings.Adp))
				{
					App.cIndex = GetNextCIndex(IsFirstToLast, cIndexLast);
					return true;
				}
				// Practice with Adp steps until a card passes the points test: a card with 0
				// points is always taken, and one with p points only when rand.Next(p) + 1 equals
				// p, one time in p. A card with 4 points is kept on a quarter of its visits.
				do
				{
					App.cIndex = GetNextCIndex(IsFirstToLast, cIndexLast);
					newPts = App.viewablePhrases[App.cIndex].Points;

				} while (newPts != 0 && newPts != rand.Next(newPts) + 1);
				return true;
			}
			catch (Exception ex)
			{
				Helper.RegisterCrash(ex, new Dictionary<string, string>
				{
					{ "ArrangeCardOrder", "Exception" },
					{ "Device Model", DeviceInfo.Model },
					{ "App.viewablePhrases.Count", App.viewablePhrases.Count.ToString() },
					{ "cIndex", App.cIndex.ToString() },
					{ "Exception", ex.ToString() }
				});
				// False stops PickCard from showing a card this pass.
				return false;
			}
		}

		/// <summary>
		/// Chooses the next card by Settings.Co and shows it, returning whether a card was chosen.
		/// When ShowCard runs, this awaits the whole heading and detail display.
		/// </summary>
		public async Task<bool> PickCard()
		{
			try
			{
				CO co = Settings.Co;

				// An unknown Settings.Co throws and lands in the catch below, which returns false.
				bool success = co switch
				{
					CO.Random => Random(),
					CO.FirstToLast => ArrangeCardOrder(true),
					CO.LastToFirst => ArrangeCardOrder(false),
					_ => throw new InvalidOperationException("Invalid setting"),
				};
				if (success)
					await ShowCard();
				return success;
			}
			catch (Exception ex)
			{
				Helper.RegisterCrash(ex, new Dictionary<string, string>
				{
					{ "PickCard", "Exception" },
					{ "Device Model", DeviceInfo.Model },
					{ "Co", Settings.Co.ToString() },
					{ "Exception", ex.ToString() }
				});
				return false;
			}
		}

		/// <summary>
		/// Draws a random card into App.cIndex and phrase, looping until a draw is accepted.
		/// </summary>
		private bool Random()
		{
			// Clears the restart flag set by Start; only ArrangeCardOrder acts on it.
			App.cardOrderChanged = false;
			try
			{
				do
				{
					// A single card is taken without any checks, which would otherwise reject it
					// as a repeat.
					if (App.viewablePhrases.Count == 1)
					{
						App.cIndex = 0;
						phrase = App.viewablePhrases[0];
						break;
					}
					App.cIndex = rand.Next(App.viewablePhrases.Count);
					phrase = App.viewablePhrases[App.cIndex];

					// When every viewable card is marked Viewed, the viewed flags are reset
					// through App.DB and the list reloaded, and the loop draws again from the new
					// list.
					if (App.viewablePhrases.Where(x => x.Viewed == false).Count() == 0)
					{
						App.DB.UpdatePhraseSetViewedFalse(); // a new list of non-viewed phrases
						App.viewablePhrases = App.DB.GetViewablePhrases(Settings.Mode, Settings.Pts, true);
					}
					else
					{
						// A quiz shows each card once, so a viewed card is redrawn.
						if (Settings.Mode.IsQuiz())
						{
							if (phrase.Viewed)
								continue;

						}
						// A repeat of the previous card is redrawn.
						if (lastPhrase != null)
						{
							if (phrase.PhraseId == lastPhrase.PhraseId)
								continue;
						}
						lastPhrase = phrase;
						// Accepted when Adp is off, the card has no points, or the same one-in-p
						// test as ArrangeCardOrder passes: a card with 3 points gets through on a
						// third of its draws.
						if (!Settings.Adp || phrase.Points == 0 || phrase.Points == rand.Next(phrase.Points) + 1)
							break;
					}
				} while (true);
				return true;
			}
			catch (Exception ex)
			{
				Helper.RegisterCrash(ex, new Dictionary<string, string>
				{
					{ "Random", "Exception" },
					{ "Device Model", DeviceInfo.Model },
					{ "App.viewablePhrases.Count", App.viewablePhrases.Count.ToString() },
					{ "cIndex", App.cIndex.ToString() },
					{ "Exception", ex.ToString() }
				});
				return false;
			}
		}

		/// <summary>
		/// Fills the detail rows for the current card according to Settings.Cfs. Every layout flag
		/// and size is reset first, so only the layout chosen below stays on.
		/// </summary>
		public void SetText(double fs)
		{
			FourRows = false;
			FourRowsPlus = false;
			ThreeRows = false;
			ThreeRowsPlus = false;
			TwoRows = false;
			DetailXFontSize = 0;
			DetailYFontSize = 0;
			Detail0FontSize = fs;
			Detail1FontSize = fs;
			Detail2FontSize = fs;
			Detail3FontSize = fs;

			// Kanji rows are drawn at fs times this factor, full size, while other rows use 0.75
			// and the X, Y and Z sizes 0.5; with fs 20 that gives 20, 15 and 10.
			int kanjiSize = 1;

			switch (Settings.Cfs)
			{
				case LANG.EnglishRomajiKanaKanji:
					FourRows = true;
					Detail0 = phrase.English;
					Detail1 = phrase.Romaji;
					Detail2 = phrase.Kana;
					// A missing Kanji shows a single space, which keeps the row in place.
					Detail3 = phrase.Kanji ?? " ";
					Detail0FontSize = fs * .75;
					DetailXFontSize = fs * .5;
					Detail1FontSize = fs * .75;
					DetailYFontSize = fs * .5;
					Detail2FontSize = fs * .75;
					DetailZFontSize = fs * .5;
					Detail3FontSize = fs * kanjiSize;

					break;

				case LANG.EnglishRomajiKana:
					ThreeRows = true;
					Detail0 = phrase.English;
					Detail1 = phrase.Romaji;
					Detail2 = phrase.Kana;
					Detail0FontSize = fs * .75;
					DetailXFontSize = fs * .5;
					Detail1FontSize = fs * .75;
					DetailYFontSize = fs * .5;
					Detail2FontSize = fs * .75;
					break;

				case LANG.EnglishRomaji:
					TwoRows = true;
					Detail0 = phrase.English;
					Detail1 = phrase.Romaji;
					Detail0FontSize = fs * .75;
					DetailXFontSize = fs * .5;
					Detail1FontSize = fs * .75;
					break;

				case LANG.EnglishKanaKanji:
					ThreeRows = true;
					Detail0 = phrase.English;
					Detail1 = phrase.Kana;
					Detail2 = Detail3 = phrase.Kanji ?? " ";
					Detail0FontSize = fs * .75;
					DetailXFontSize = fs * .5;
					Detail1FontSize = fs * .75;
					DetailYFontSize = fs * .5;
					Detail2FontSize = fs * kanjiSize;
					break;

				case LANG.EnglishKana:
					TwoRows = true;
					Detail0 = phrase.English;
					Detail1 = phrase.Kana;
					Detail0FontSize = fs * .75;
					DetailXFontSize = fs * .5;
					Detail1FontSize = fs * .75;
					break;

				case LANG.EnglishKanji:
					TwoRows = true;
					Detail0 = phrase.English;
					// Falls back to Kana when the card has no Kanji.
					Detail1 = Detail3 = phrase.Kanji ?? phrase.Kana;
					Detail0FontSize = fs * .75;
					DetailXFontSize = fs * .5;
					Detail1FontSize = fs * kanjiSize;
					break;

				case LANG.RomajiEnglish:
					TwoRows = true;
					Detail0 = phrase.Romaji;
					Detail1 = phrase.English;
					Detail0FontSize = fs * .75;
					DetailXFontSize = fs * .5;
					Detail1FontSize = fs * .75;
					break;

				case LANG.RomajiKana:
					TwoRows = true;
					Detail0 = phrase.Romaji;
					Detail1 = phrase.Kana;
					Detail0FontSize = fs * .75;
					DetailXFontSize = fs * .5;
					Detail1FontSize = fs * .75;
					break;

				case LANG.KanaRomajiEnglish:
					KanaRomajiEnglish(fs);
					break;

				case LANG.KanaRomaji:
					TwoRows = true;
					Detail0 = phrase.Kana;
					Detail1 = phrase.Romaji;
					Detail0FontSize = fs * .75;
					DetailXFontSize = fs * .5;
					Detail1FontSize = fs * .75;
					break;

				case LANG.KanaEnglish:
					KanaEnglish(fs);
					break;

				case LANG.KanjiKanaEnglish:
					KanjiKanaEnglish(fs, kanjiSize);
					break;

				// The mixed layouts fall back to the Kana-only layout when the card has no Kanji;
				// GetHeight makes the same choice so it reads the matching row height.
				case LANG.KanaAndKanjiRomajiEnglish:
					if(phrase.Kanji == null)
						KanaRomajiEnglish(fs);
					else
						KanaAndKanjiRomajiEnglish(fs, kanjiSize);
					break;

				case LANG.KanaAndKanjiEnglish:

					if (phrase.Kanji == null)
						KanaEnglish(fs);
					else
						KanaAndKanjiEnglish(fs, kanjiSize);
					break;

				default:
					break;
			}
		}

		/// <summary>
		/// Three rows: Kanji on top, or Kana when there is none, at fs times kanjiSize, then Kana
		/// and English at 0.75.
		/// </summary>
		private void KanjiKanaEnglish(double fs, int kanjiSize)
		{
			ThreeRows = true;
			Detail0 = phrase.Kanji ?? phrase.Kana;
			Detail0FontSize = fs * 2;
			Detail1 = phrase.Kana;
			Detail2 = phrase.English;
			Detail0FontSize = fs * kanjiSize;
			DetailXFontSize = fs * .5;
			Detail1FontSize = fs * .75;
			DetailYFontSize = fs * .5;
			Detail2FontSize = fs * .75;
		}

		/// <summary>
		/// ThreeRowsPlus: Kana, then Kanji at fs times kanjiSize, then English. DetailXFontSize
		/// keeps the zero SetText gave it.
		/// </summary>
		private void KanaAndKanjiEnglish(double fs, double kanjiSize)
		{
			ThreeRowsPlus = true;
			Detail0 = phrase.Kana;
			Detail1 = phrase.Kanji ?? " ";
			Detail1FontSize = fs * 2;
			Detail2 = phrase.English;
			Detail0FontSize = fs * .75;
			Detail1FontSize = fs * kanjiSize;
			DetailYFontSize = fs * .5;
			Detail2FontSize = fs * .75;
		}

		/// <summary>
		/// FourRowsPlus, reached only when Kanji is set: Kana at fs times kanjiSize, then Kanji,
		/// Romaji and English at 0.75.
		/// </summary>
		private void KanaAndKanjiRomajiEnglish(double fs, double kanjiSize)
		{
			FourRowsPlus = true;
			Detail0 = phrase.Kana;
			Detail1 = phrase.Kanji;
			Detail2 = phrase.Romaji;
			Detail3 = phrase.English;
			Detail0FontSize = fs * kanjiSize;
			Detail1FontSize = fs * .75;
			DetailXFontSize = fs * .5;
			Detail2FontSize = fs * .75;
			DetailYFontSize = fs * .5;
			Detail3FontSize = fs * .75;
		}

		/// <summary>
		/// Three rows of Kana, Romaji and English at 0.75; also the layout
		/// KanaAndKanjiRomajiEnglish uses when Kanji is missing.
		/// </summary>
		private void KanaRomajiEnglish(double fs)
		{
			ThreeRows = true;
			Detail0 = phrase.Kana;
			Detail1 = phrase.Romaji;
			Detail2 = phrase.English;
			Detail0FontSize = fs * .75;
			DetailXFontSize = fs * .5;
			Detail1FontSize = fs * .75;
			DetailYFontSize = fs * .5;
			Detail2FontSize = fs * .75;
		}

		/// <summary>
		/// Two rows of Kana and English; also the layout KanaAndKanjiEnglish uses when Kanji is
		/// missing.
		/// </summary>
		private void KanaEnglish(double fs)
		{
			TwoRows = true;
			Detail0 = phrase.Kana;
			Detail1 = phrase.English;
			Detail0FontSize = fs * .75;
			DetailXFontSize = fs * .5;
			Detail1FontSize = fs * .75;
		}

		/// <summary>
		/// Arranges the sizes and numbers of the rows
		/// </summary>
		private async Task CheckHeightAsync()
		{
			double dlfs = Convert.ToDouble(Application.Current.Resources["DetailLabelFontSize"]);
			double wordAreaPadding = Convert.ToDouble(Application.Current.Resources["WordAreaPadding"]);

			// Lays out at full size first and gives the bound view time to re-measure before the
			// height is read.
			SetText(dlfs);
			await Task.Delay(50);

			double availableHeight = FHeight - wordAreaPadding;   // to allow for top/bottom margins
			double height = GetHeight();

			// Only a strictly smaller height returns here; an equal height also skips the loop
			// below, which runs only while the height is greater.
			if (height < availableHeight)
				return;

			// Example: with a base of 20, the passes try 18, 16.2, 14.58 and so on until GetHeight
			// no longer exceeds the available height.
			double fs = dlfs * .9;
			while (height > availableHeight)
			{
				SetText(fs);
				await Task.Delay(50);
				height = GetHeight();
				fs = fs * .9;           // font size is reduced marginally each time
			}

			await Task.Delay(25);
		}

		private double GetHeight()
		{
			// Has to follow the same layout choice as SetText, including the Kanji fallbacks, or
			// the shrink loop measures the wrong rows. Unknown values give 0, which fits any
			// positive available height.
			return Settings.Cfs switch
			{
				LANG.EnglishRomajiKanaKanji => FourRowsHeight,
				LANG.EnglishRomajiKana or LANG.EnglishKanaKanji or LANG.KanaRomajiEnglish or LANG.KanjiKanaEnglish => ThreeRowsHeight,
				LANG.EnglishRomaji or LANG.EnglishKana or LANG.EnglishKanji or LANG.RomajiEnglish or LANG.RomajiKana or LANG.KanaRomaji or LANG.KanaEnglish => TwoRowsHeight,
				LANG.KanaAndKanjiRomajiEnglish => (phrase.Kanji == null) ? ThreeRowsHeight : FourRowsPlusHeight,
				LANG.KanaAndKanjiEnglish => (phrase.Kanji == null) ? TwoRowsHeight : ThreeRowsPlusHeight,
				_ => 0,
			};
		}

		/// <summary>
		/// Fills the info strip for the current card from the display settings and the mode.
		/// </summary>
		private void SeInfoButtons()
		{
			CidVisible = Settings.Cid;
			Cif1Visible = Settings.Cif;
			DifVisible = Settings.Dif;
			TifVisible = Settings.Tif;

			// The prefix shows the order, so the third of ten cards going forward reads "> 3 of
			// 10".
			string display = Settings.Co == CO.FirstToLast ? ">" : Settings.Co == CO.LastToFirst ? "<" : "~";
			CidInfo = phrase.PhraseNum.ToString();
			Cif1Info = display + " " + (App.cIndex + 1).ToString() + " of " + App.viewablePhrases.Count.ToString();

			switch (Settings.Mode)
			{
				case MO.Learn:
					Cif2aVisible = false;
					Cif2bVisible = false;
					QidVisible = false;
					break;

				case MO.Practice:
					Cif2aInfo = new string('☆', phrase.Points);
					Cif2aVisible = Settings.Cif;
					Cif2bVisible = false;
					QidVisible = false;
					// The button groups add up: BTN.Three shows groups one to three.
					switch (Settings.Btns)
					{
						case BTN.One:
							OneBtnVisible = true;
							break;

						case BTN.Two:
							OneBtnVisible = TwoBtnsVisible = true;
							break;

						case BTN.Three:
							OneBtnVisible = TwoBtnsVisible = ThreeBtnsVisible = true;
							break;

						case BTN.Four:
							OneBtnVisible = TwoBtnsVisible = ThreeBtnsVisible = FourBtnsVisible = true;
							break;

						case BTN.Five:
							OneBtnVisible = TwoBtnsVisible = ThreeBtnsVisible = FourBtnsVisible = FiveBtnsVisible = true;
							break;

						default:
							break;
					}
					break;

				case MO.Quiz:
					Cif2bInfo =
						App.viewablePhrases.Where(x => x.Score == 1).Count().ToString() + " : " +
						App.viewablePhrases.Where(x => x.Viewed == true).Count().ToString();
					Cif2aVisible = false;
					Cif2bVisible = Settings.Cif;
					QidInfo = Settings.Quiz.ToString();
					break;

				default:
					break;
			}
			Dif1Info = Settings.Mode.IsQuiz() ? $"{Settings.Mode.Text()} {Settings.Quiz} :" : Settings.Mode.Text() + " :";
			Dif2Info = Deck.GetTitle();

			// InfoVisible is only switched on here; ShowCard switches it off before calling, so it
			// ends true when any info item is visible.
			if (CidVisible || Cif1Visible || Cif2aVisible || Cif2bVisible || DifVisible || TifVisible || QidVisible)
			{ InfoVisible = true; }
		}

		/// <summary>
		/// Navigation buttons appear only for sequential orders outside Quiz and without Adp. With
		/// 5 cards at index 4, only First and Prev show.
		/// </summary>
		private void SetPositionButtons()
		{
			int cIndexLast = App.viewablePhrases.Count - 1;
			FirstButtonVisible = false;
			PrevButtonVisible = false;
			NextButtonVisible = false;
			LastButtonVisible = false;
			if (!(Settings.Mode.IsQuiz()) && !Settings.Adp && !Settings.Co.IsRandom())
			{
				FirstButtonVisible = (App.cIndex != 0);
				PrevButtonVisible = (App.cIndex != 0);
				NextButtonVisible = !(App.cIndex == cIndexLast);
				LastButtonVisible = !(App.cIndex == cIndexLast);
			}
		}

		/// <summary>
		/// 0 marks the spoken-audio phase. Other values are tenths of a second, shown rounded up to
		/// whole seconds, so 25 shows 3.
		/// </summary>
		private void SetTimer(int time)
		{
			if (time == 0) { Tif1Info = ""; Tif2Info = "Audio"; return; }
			// Timer rounds to next second (ie from 101 to 0 = 11 seconds)
			int i = (time + 10 - 1) / 10;
			Tif1Info = App.showCard.Paused() ? "Paused at: " : "Timer: ";      // "Timer: " or "Paused at: "
			Tif2Info = i.ToString();
		}

		/// <summary>
		/// Shows the card at App.cIndex and returns only after its heading and detail countdowns
		/// end. Any failure is reported and swallowed so GetCards carries on.
		/// </summary>
		private async Task ShowCard()
		{
			try
			{
				// Reads the card Random or ArrangeCardOrder chose; an index outside the list
				// throws and is reported below.
				phrase = App.viewablePhrases[App.cIndex];
				App.cardsViewed = true;

				// The card is marked viewed in the database and in the in-memory list, which
				// Random and the quiz tally read.
				App.DB.UpdatePhrase(PHRASE.V, true, phrase.PhraseId);
				App.viewablePhrases[App.cIndex].Viewed = true;

				TruncateWordType();

				// Keeps the first MaxT meanings separated by semicolons: "a;b;c" with MaxT 2
				// becomes "a;b". This changes the list entry's English as well.
				if ((Settings.MaxT >= 1) && phrase.English.Contains(";"))
				{ phrase.English = string.Join(";", phrase.English.Split(';').Take(Settings.MaxT)); }

				DetailGridVisible = true;
				InfoVisible = false;
				NoCardsVisible = false;
				NoViewableVisible = false;
				LearnStartViewVisible = false;
				PracticeStartViewVisible = false;
				QuizStartViewVisible = false;
				WordViewVisible = true;
				PageTitleVisible = false;
				// The details stay invisible while CheckHeightAsync tries font sizes, then show at
				// full opacity.
				DetailOpacity = 0.0;

				// The meaning starts in the background colour and ShowPhraseDetail reveals it.
				MeaningTextColor = (Color)Application.Current.Resources["WordBackgroundColor"];
				SeInfoButtons();
				SetPositionButtons();
				App.DB.AddViewHistory();
				Settings.Trk3++;
				await CheckHeightAsync();

				DetailOpacity = 1.0;

				switch (Settings.Mode)
				{
					case MO.Learn:

						LearnViews += 1;
						break;

					case MO.Practice:

						ABtnState = "D"; BBtnState = "D"; CBtnState = "D"; DBtnState = "D";
						EBtnState = "D";

						PracticeViews += 1;
						break;

					case MO.Quiz:

						NBtnState = "D"; YBtnState = "D";
						// Quiz history is written with running totals after every card shown, as
						// well as when the quiz is stopped.
						App.DB.AddQuizHistory(Settings.Quiz, App.viewablePhrases.Where(x => x.Score == 1).Count(), App.viewablePhrases.Where(x => x.Viewed == true).Count());
						QuizViews += 1;
						break;
				}

				// Heading, then detail, each with its own countdown in tenths: a Pti of 5 gives 50
				// ticks of about 100 ms.
				timerSeconds = Settings.Pti.Val() * 10;
				await ShowPhraseHeading();
				timerSeconds = Settings.Ati.Val() * 10;
				await ShowPhraseDetail();
			}
			catch (Exception ex)
			{
				Helper.RegisterCrash(ex, new Dictionary<string, string>
				{
					{ "ShowCard", "Exception" },
					{ "Device Model", DeviceInfo.Model },
					{ "App.viewablePhrases.Count", App.viewablePhrases.Count.ToString() },
					{ "cIndex", App.cIndex.ToString() },
					{ "Card Order", Settings.Co.Text() },
					{ "Exception", ex.ToString() }
				});
				return;
			}
		}

		/// <summary>
		/// Reveals the meaning and the scoring buttons, speaks if enabled, then counts down the
		/// detail time.
		/// </summary>
		private async Task ShowPhraseDetail()
		{
			PracticePointsBtnsVisible = true;
			QuizBtnsVisible = true;
			MeaningTextColor = (Color)Application.Current.Resources["WordTextColor"];
			repeatAudio = Settings.Rm;

			if (Settings.Audm)
			{
				SetTimer(0);

				// Speech time does not use up timerSeconds; the repeats only end early on stop, a
				// jump or a zeroed timer, with one second between them.
				while (repeatAudio > 0 && timerSeconds > 0)
				{
					if (App.showCard.Stopped() || reposition != POS.NoChange)
						break;

					// The detail speaks the language the heading did not: English when
					// Cfs.English() is false, otherwise Japanese, preferring Kanji over Kana.
					if (!Settings.Cfs.English())
						await SayEnglishAsync(phrase.English);
					else
						await SayJapaneseAsync(!String.IsNullOrEmpty(phrase.Kanji) ? phrase.Kanji : phrase.Kana);
					repeatAudio -= 1;

					if (repeatAudio > 0)
						await Task.Delay(1000);
				}
			}
			// Each pass waits about 100 ms and takes one tick unless paused. While paused it keeps
			// polling until play, a jump, a stop or a tap, which breaks out at once.
			while ((App.showCard.Paused() || timerSeconds > 0) && reposition == POS.NoChange)
			{
				if (App.showCard.Stopped())
					break;

				SetTimer(timerSeconds);
				await Task.Delay(100);

				if (App.showCard.Paused())
				{
					if (WordGridClickedWhenTimerPaused)
					{
						WordGridClickedWhenTimerPaused = false;
						break;
					}
					continue;
				}
				timerSeconds -= 1;
			}
		}

		/// <summary>
		/// Shows the heading with the scoring buttons hidden, speaks if enabled, then counts down
		/// the heading time. The loops match ShowPhraseDetail.
		/// </summary>
		private async Task ShowPhraseHeading()
		{
			PracticePointsBtnsVisible = false;
			QuizBtnsVisible = false;
			PhraseTextColor = (Color)Application.Current.Resources["WordTextColor"];
			repeatAudio = Settings.Rp;

			if (Settings.Audp)
			{
				SetTimer(0);

				while (repeatAudio > 0 && timerSeconds > 0)
				{
					if (App.showCard.Stopped() || reposition != POS.NoChange)
						break;

					// The heading speaks English when Cfs.English() is true, otherwise Japanese,
					// preferring Kanji over Kana.
					if (Settings.Cfs.English())
						await SayEnglishAsync(phrase.English);
					else
						await SayJapaneseAsync(!String.IsNullOrEmpty(phrase.Kanji) ? phrase.Kanji : phrase.Kana);
					repeatAudio -= 1;

					if (repeatAudio > 0)
						await Task.Delay(1000);
				}
			}
			// Same countdown as in ShowPhraseDetail: about 100 ms a tick, held while paused, ended
			// by a jump, a stop or a tap while paused.
			while ((App.showCard.Paused() || timerSeconds > 0) && reposition == POS.NoChange)
			{
				if (App.showCard.Stopped())
					break;

				SetTimer(timerSeconds);
				await Task.Delay(100);

				if (App.showCard.Paused())
				{
					if (WordGridClickedWhenTimerPaused)
					{
						WordGridClickedWhenTimerPaused = false;
						break;
					}
					continue;
				}
				timerSeconds -= 1;
			}
		}

		/// <summary>
		/// Shortens the word type label. The patterns are plain words matched without regard to
		/// case, so "Suru verb" becomes "Suru vb", and a null word type becomes a single space.
		/// </summary>
		private void TruncateWordType()
		{
			WordType = phrase.WordType;

			if (WordType != null)
			{
				WordType = Regex.Replace(WordType, "No-adjective", "No-adj", RegexOptions.IgnoreCase);
				WordType = Regex.Replace(WordType, "Adverbial noun", "Adv noun", RegexOptions.IgnoreCase);     // 3 words too long. This is a noun that functions like an adverb
				WordType = Regex.Replace(WordType, "Temporal noun", "Temp noun", RegexOptions.IgnoreCase);     // 3 words too long. This is a noun that conveys when something happens.
				WordType = Regex.Replace(WordType, " verb", " vb", RegexOptions.IgnoreCase);
				WordType = Regex.Replace(WordType, " verb", " vb", RegexOptions.IgnoreCase);
				WordType = Regex.Replace(WordType, " Transitive", " Tran", RegexOptions.IgnoreCase);
				WordType = Regex.Replace(WordType, " Intransitive", " Intran", RegexOptions.IgnoreCase);
				WordType = Regex.Replace(WordType, " ending", " end", RegexOptions.IgnoreCase);
			}
			else
				WordType = " ";
		}

		#endregion Card Related

		#region Quiz Related

		/// <summary>
		/// Rebuilds the recent quiz results from App.DB. With no history a waiting message replaces
		/// the list; otherwise the header counts the results, singular for one.
		/// </summary>
		private void UpdateQuizDetails()
		{
			List<QuizHistory> quizData = App.DB.GetQuizHistoryLimit5();
			if (quizData.Count == 0)
			{
				QuizResultsVisible = false;
				QHeader = "Quiz Mode";
				QMsg = "Waiting for you to take a quiz";
				return;
			}

			QHeader = quizData.Count == 1 ? "Last Quiz Result" : $"Last {quizData.Count} Quiz Results";
			// Each row gets DeleteQuizCmd, whose DeleteQuizAsync calls back here after a deletion.
			QuizHistoryList = Helper.UpdateQuizData(quizData, DeleteQuizCmd);
			QuizResultsVisible = true;
		}

		#endregion Quiz Related
	}
}
