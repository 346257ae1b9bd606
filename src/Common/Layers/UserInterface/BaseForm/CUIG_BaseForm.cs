using System;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
using System.Text;

using Telviro.Common.Base.Utils;
using Telviro.Common.Base.CoreUtils;

using Telviro.Common.Base.ExceptionInformation.Filter;
using Telviro.Common.Layers.UserInterfaceLogic.BaseForm;
using Telviro.Common.Layers.UserInterface.BaseForm;

using Telviro.Interfaces.Common.Layers.UserInterfaceLogic.BaseForm;
using Telviro.Interfaces.Common.Layers.UserInterface.BaseForm;
using Telviro.Interfaces.Common.Components.Messages;
using Telviro.Interfaces.Common.Base.Utils;
using Telviro.Interfaces.Common.Base.ExceptionInformation.Filter;
using Telviro.Common.Components.WinFormsCore;
using Telviro.Common.CommonControls.Base;

namespace Telviro.Common.Layers.UserInterface.BaseForm
{
	#region class CUIG_BaseForm
	/// <summary>
	///		Klasa opisuje bazową dla wszystkich pozostałych formularzy FormE.
	/// Nie może być tu używany żaden element biblioteki UserInterface, gdyż
	/// byłoby problemy z kompilacją FormE.
	/// </summary>
	public partial class CUIG_BaseForm : CFormCore
	{
		private CUIL_BaseForm m_oEngine;
		private CUIF_InterfaceCore m_oEngineInterface;
		private readonly IParentFormContext m_oParentContext;
		/// <summary>
		/// Becomes true only at the end of a successful BeforeRun. Until then every Serve call
		/// returns true without reaching the engine.
		/// </summary>
		private bool m_bInCommandLoop;
		/// <summary>
		/// Set by CloseOnFirstVisibility. It is acted on in the first VisibleChanged handler, and
		/// OnFirstVisibilityChange is then skipped.
		/// </summary>
		private bool m_bCloseOnFirstVisible;
		private CControlsTree m_oControlsTree;
		/// <summary>
		/// Taken from the common form params in the main constructor. It stays null on the designer
		/// path.
		/// </summary>
		private readonly ICursorCache m_oCursorCache;
		private bool m_bDebug_TimeLineEnabled;
		private readonly CTimeCounter m_oDebug_TimeLine = new CTimeCounter();

        /// <summary>
        /// Pole określające, czy okno nie zostało jeszcze aktywowane.
        /// </summary>
        private bool m_bFirstActivation = true;
        /// <summary>
        /// Cleared on the first VisibleChanged. Later visibility changes do not reach this class's
        /// hooks.
        /// </summary>
        private bool m_bFirstVisibilityChange = true;
        /// <summary>
        /// Pole określajce, czy przy zamykaniu okna, mają być automatycznie 
        /// zwolnione jego własne zasoby.
        /// </summary>
        private bool m_bAutoDispose = true;
		/// <summary>
		/// A value of -1 on either axis means no forced position. Both coordinates must be set
		/// before Load or LocationChanged moves the form.
		/// </summary>
		internal int m_nStartupPositionX = -1;
		internal int m_nStartupPositionY = -1;


		internal delegate void DFormClosedNotification();
		private DFormClosedNotification m_delFormClosedNotification;

		/// <summary>
		/// Created on the first key registration. While it is null, ProcessCmdKey skips the lookup
		/// entirely.
		/// </summary>
		private Hashtable m_htCommandKeysActions;
		private object m_oInputData;
		private object m_oOutputData;


		//------------------------------------------------------------------------
		// Konstruktor
		//------------------------------------------------------------------------

		/// <summary>
		/// Konstruktor używany przez projektantów okien graficznych.
		/// </summary>
		public CUIG_BaseForm()
		{
			// Designer path: there is no parent context, so m_oParentContext and m_oCursorCache
			// stay null. Members that read them cannot be used on such an instance.
			m_delFormClosedNotification = null;
			m_bDebug_TimeLineEnabled = false;
			InitializeComponent();
		}


		/// <summary>
		/// Konstruktor główny dla okien graficznych tworzonych w programie.
		/// </summary>
		/// <param name="i_oParentContext"></param>
		protected CUIG_BaseForm( IParentFormContextBase i_oParentContext ) :
			base( i_oParentContext.p_oExceptionFilter, i_oParentContext.p_oMessageChannel )
		{
			m_delFormClosedNotification = null;
			m_bDebug_TimeLineEnabled = false;

			Debug_WriteTimeLine( "CUIG_BaseForm - początek konstruktora" );

			InitializeComponent();

			//-----Difficult initialization---------------------------------------
			CUfxAssert.IsNotNull( i_oParentContext );
			// Only the full IParentFormContext is accepted. A context that implements only the
			// base interface makes the constructor throw CNullReferenceException.
			m_oParentContext = i_oParentContext as IParentFormContext;

			CUfxAssert.IsNotNull( m_oParentContext );
			if (m_oParentContext == null)
				throw new CNullReferenceException(
					"Form constructed without parent context" );

			// Must follow the assignment above, because p_oCommonFormParams reads
			// m_oParentContext. Params that do not implement ICursorCache leave this null, and
			// CursorReset reads it without a check.
			m_oCursorCache = p_oCommonFormParams as ICursorCache;
			CUfxAssert.IsNotNull( m_oCursorCache );
		}

		/// <summary>
		/// Rejestruje silnik oraz jego inferfejs dla formularza. Metoda musi być
		/// wywolana raz, bez wywołania tej metody nie można poprawnie otworzyć okna.
		/// Rejestracja jest ponumowana, gdyż używa jej szablon fabryki.
		/// </summary>
		protected void Ctor_RegisterEngine( CUIL_BaseForm i_oEngine,
			CUIF_InterfaceCore i_oEngineInterface )
		{
			Debug_WriteTimeLine( "CUIG_BaseForm - Ctor_RegisterEngine" );

			//-------------Silnik logiki-----------------------------------------
			CUfxAssert.IsNull( m_oEngine );
			// Registration is once per form: both fields are asserted empty before they are
			// assigned.
			m_oEngine = i_oEngine;

			//--------interfejs silnika logiki---------------------------------
			CUfxAssert.IsNull( m_oEngineInterface );
			m_oEngineInterface = i_oEngineInterface;

			// If the interface is not a CUIF_BaseForm, the fields stay registered but the
			// interface never receives the parent's params or MDI flag.
			CUIF_BaseForm oSpecificInterface = m_oEngineInterface as CUIF_BaseForm;
			if ( null == oSpecificInterface )
			{
				CUfxAssert.Impossible( "m_oEngineInterface as CUIF_BaseForm == null" );
				return;
			}
			// Depends on m_oParentContext, so only forms built with the main constructor can
			// complete this step.
			oSpecificInterface.Ctor_Init( m_oParentContext.p_oCommonFormParams,
				m_oParentContext.p_bParentIsMDI );
		}

		/// <summary>
		/// Rejestruje interfejs graficzny dla okna.
		/// </summary>
		internal void Ctor_RegisterOwnUI( CUI_Core i_oUICore,
			DFormClosedNotification i_delFormClosedNotification )
		{
			CUfxAssert.IsNotNull( i_delFormClosedNotification );
			CUfxAssert.IsNotNull( i_oUICore );
			// Requires Ctor_RegisterEngine first, because the core is forwarded to the registered
			// engine interface.
			CUfxAssert.IsNotNull( m_oEngineInterface );

			// Stored before the interface check below. CUIG_BaseForm_Closed calls it without
			// testing for null.
			m_delFormClosedNotification = i_delFormClosedNotification;
			CUIF_BaseForm oSpecificInterface = m_oEngineInterface as CUIF_BaseForm;
			if ( null == oSpecificInterface )
			{
				CUfxAssert.Impossible( "m_oEngineInterface as CUIF_BaseForm == null" );
				return;
			}
			oSpecificInterface.Ctor_RegisterOwnUI( i_oUICore );
		}


		/// <summary>
		/// The key is the whole Keys value cast to int, modifiers included, because that is how
		/// ProcessCmdKey looks it up. For example, Ctrl+S must be registered as (int)(Keys.Control
		/// | Keys.S). A null action is ignored. A key that already has an action keeps its first
		/// action.
		/// </summary>
		protected void Ctor_RegisterCommandKeyAction( int i_nKeyCode, DCommandKeyEventHandler i_delAction )
		{
			CUfxAssert.IsNotNull( i_delAction );

			if ( null == i_delAction )
				return;
			
			if ( null == m_htCommandKeysActions )
				m_htCommandKeysActions = new Hashtable( 3 );

			bool bExists = m_htCommandKeysActions.ContainsKey( i_nKeyCode );
			CUfxAssert.Assert( !bExists,
				"Z klawiszem {0} jest już związana jakaś akcja", i_nKeyCode );
			
			if ( bExists )
				return;

			m_htCommandKeysActions[i_nKeyCode] = i_delAction;
		}


		//------------------------------------------------------------------------
		// Properties
		//------------------------------------------------------------------------
		/// <summary>
		/// Opcjonalne pole do wstrzykiwania danych do okna, dla wzorca Inversion of Control.
		/// </summary>
		/// <remarks>
		/// Opis w CUI_BaseForms.
		/// </remarks>
		public object p_oInputData
		{
			get { return m_oInputData; }
		}
		
		
		
		/// <summary>
		/// Opcjonalne pole do wyciągania danych z okna, dla wzorca Inversion of Control.
		/// </summary>
		/// <remarks>
		/// Opis w CUI_BaseForms.
		/// </remarks>
		public object p_oOutputData
		{
			get { return m_oOutputData; }
		}

        /// <summary>
		/// Property kontrolujące, czy w obrębie tego okna jest wypisywana
		/// linia czasowa do okna debugowania.
		/// </summary>
		public bool p_bDebug_TimeLineEnabled
		{
			get { return m_bDebug_TimeLineEnabled; }
			set { m_bDebug_TimeLineEnabled = value; }
		}


		//------------------------------------------------------------------------
		// Public methods
		//------------------------------------------------------------------------

		/// <summary>
		/// Ustawia podany kursor w oknie, jeśli w oknie był wcześniej ustawiony inny
		/// kursor, jest on przechowywany w pamięci by można go było przywrócić.
		/// </summary>
		public void SetCursor( Cursor i_oCursor )
		{
			CUfxAssert.IsNotNull( i_oCursor );
			CUfxAssert.IsNotNull( m_oCursorCache );

			// Only one previous cursor is kept. A second SetCursor before CursorReset replaces the
			// saved cursor, so the first one is lost.
			m_oCursorCache.p_oPrevCursor = this.Cursor;
			this.Cursor = i_oCursor;
		}


		/// <summary>
		/// Przywraca poprzednio używany po SetCursor-ze kursor. Metoda działa tylko,
		/// jeśli wcześniej wywołano z powodzeniem tylko jednokrotnie SetCursor.
		/// </summary>
		public void CursorReset()
		{
			// A null saved cursor means there is nothing to restore, so a repeated CursorReset
			// does nothing.
			if ( m_oCursorCache.p_oPrevCursor == null )
				return;
			this.Cursor = m_oCursorCache.p_oPrevCursor;
			m_oCursorCache.p_oPrevCursor = null;
		}


		/// <summary>
		/// Metoda wywiera zachowuje się jak SetCursor dla kursora oczekiwania.
		/// </summary>
		public void SetCursor_Wait()
		{
			SetCursor( Cursors.WaitCursor );
		}

        /// <summary>
        /// Property określające czy wykonywać dispose dla okna po
        /// jego zamknięciu.
        /// </summary>
        internal bool p_bAutoDispose
        {
            get { return m_bAutoDispose; }
            set { m_bAutoDispose = value; }
        }

        /// <summary>
        /// Metoda inicjalizuje okno.
        /// </summary>
        /// <returns></returns>
        public IMessage BeforeRun()
        {
            try
            {
                // The phase order is fixed. The controls tree is built first so every later hook
                // can use it, including Configuration, which walks it to connect message channels.
                // Each phase then runs the form hook before the engine hook.
                Debug_WriteTimeLine( "CUIG_BaseForm - BeforeRun - begin" );

                // PrepareControlsContainer asserts that the tree is empty, so a second BeforeRun
                // is flagged there before the m_bInCommandLoop assertion below.
                PrepareControlsContainer();
                AfterConstructionPrv();

                CUfxAssert.Assert( !m_bInCommandLoop, "Kolejne wywołanie BeforeRun" );

                Debug_WriteTimeLine( "CUIG_BaseForm - BeforeRun - after PrepareControlsContainer" );

                // A non-null message stops setup. Configuration, Initialization and BeforeShow are
                // skipped, and m_bInCommandLoop stays false, so events are never routed to the
                // engine.
                IMessage oMessage = BeforeConfigurationPrv();
                if ( null != oMessage )
                    return oMessage;
                Debug_WriteTimeLine( "CUIG_BaseForm - BeforeRun - after BeforeConfigurationPrv" );

                ConfigurationPrv();
                Debug_WriteTimeLine( "CUIG_BaseForm - BeforeRun - after Configuration Prv" );

                InitializationPrv();
                Debug_WriteTimeLine( "CUIG_BaseForm - BeforeRun - after InitialiationPrv" );

                BeforeShowPrv();
                Debug_WriteTimeLine( "CUIG_BaseForm - BeforeRun - after BeforeShowPrv" );
                // Set only after every phase has completed; from this point Serve forwards events
                // to the engine.
                m_bInCommandLoop = true;

                return null;
            }

            catch ( Exception e )
            {
                // An exception from any phase is turned into a message by the exception filter.
                // m_bInCommandLoop is left false in that case.
                CUfxAssert.IsNotNull( base.p_oExceptionFilter );
                return base.p_oExceptionFilter.HandleException( e, "UIG_BeforeRun", null );
            }
        }

		/// <summary>
		/// Metoda wołana przez okna potomne tego okna w celu informacji, że zostały
		/// one zamknięte. Metoda ta ma na celu obsługę zamykania okien MDIa.
		/// </summary>
		/// <param name="i_oClosedChild"></param>
		internal void ChildFormClosed( IUI_Form i_oClosedChild )
		{
			// Message id -2 is used here and -1 for closing. Until BeforeRun has completed, Serve
			// returns true without the engine, so this notification is not seen by the logic.
			Serve( this,
				new CUIL_BaseForm.CChildClosedEventArgs( i_oClosedChild ),
				-2 );
		}

        /// <summary>
        /// Metoda zwraca informację o tym, czy okno zostało zamknięte z powodu
        /// wyjścia z aplikacji, czy z powodu wylogowania się użytkownika.
        /// </summary>
        /// <returns></returns>
        internal EWindowCloseReason GetWindowCloseReason_Internal()
        {
            return GetWindowCloseReason();
        }

		//------------------------------------------------------------------------
		// Protected methods
		//------------------------------------------------------------------------


		/// <summary>
		/// Ustawia dane wychodzące w celu przechwycenia ich przez parent window.
		/// </summary>
		/// <param name="i_oOutputData">Dane wychodzące.</param>
		protected void SetOutputData( Object i_oOutputData )
		{
			m_oOutputData = i_oOutputData;
		}



		//------------------
		// Pomocnicze
		//------------------

		/// <summary>
		/// Iteruje po dzieciach formularza, oraz po dzieciach dzieci.
		/// </summary>
		/// <param name="i_delFunction"></param>
		protected void ForEachControl( DForEachControlAction i_delFunction )
		{
			CUfxAssert.IsNotNull( m_oControlsTree );
			CUfxAssert.IsNotNull( i_delFunction );
			m_oControlsTree.ForEachControl( i_delFunction );
		}


		/// <summary>
		/// Iteruje po dzieciach formularza, oraz po dzieciach dzieci.
		/// Umożliwia podanie parametru funkcji obsługującej iterowanie.
		/// </summary>
		/// <param name="i_delFunction"></param>
		/// <param name="i_oObject"></param>
		protected void ForEachControl_Param( DForEachControlAction_Param i_delFunction, object i_oObject )
		{
			CUfxAssert.IsNotNull( m_oControlsTree );
			CUfxAssert.IsNotNull( i_delFunction );
			m_oControlsTree.ForEachControl_Param( i_delFunction, i_oObject );
		}


		/// <summary>
		/// Szuka elementu o zadanej nazwie, tylko na formularzu (nie szuka wewnątrz
		/// kontenerów).
		/// </summary>
		/// <param name="i_sName"></param>
		/// <returns></returns>
		protected Control FindControlByName( string i_sName )
		{
			CUfxAssert.IsNotNull( m_oControlsTree );
			return m_oControlsTree.FindControlByName( i_sName );
		}


		/// <summary>
		/// Obiekt raportujący zdarzenia aplikacyjne. Opcjonalnie
		/// może zwrócić null'a dla aplikacji bez wydzienionej 
		/// warstwy logiki (np. tester).
		/// </summary>
		protected IApplicationLogCore p_oApplicationLogCore
		{
			get
			{
				CUfxAssert.IsNotNull( m_oParentContext );
				return m_oParentContext.p_oApplicationLogCore;
			}
		}

		/// <summary>
		/// Dostarcza wewnętrzne obiekty opisujące stan aplikacji.
		/// </summary>
		protected ICommonFormParamsBase p_oCommonFormParams
		{
			get
			{
				CUfxAssert.IsNotNull( m_oParentContext );
				return m_oParentContext.p_oCommonFormParams;
			}
		}

		/// <summary>
		/// Metoda wołana przy zamykaniu okna. Jeśli logika nie obsłuży komunikatu
		/// poprawnie, zamknięcie okna jest anulowane.
		/// </summary>
		/// <param name="i_oSender"></param>
		/// <param name="i_oArgs"></param>
		protected virtual void OnFormClosing( object i_oSender, CancelEventArgs i_oArgs )
		{
			// Before BeforeRun completes, Serve returns true, so closing is never cancelled then.
			// Once running, an engine error is passed to HandleMessage and the close is cancelled.
			bool bServed = Serve( i_oSender, i_oArgs, -1 );
			if ( !bServed )
				i_oArgs.Cancel = true;
		}

		/// <summary>
		/// Zwalnia silnik logiki okna, jeśli jest spełniony warunek i_bDisposing.
		/// </summary>
		/// <param name="i_bDisposing"></param>
		protected override void Dispose( bool i_bDisposing )
		{
			// The engine is disposed only on the Dispose(true) path, which includes the Closed
			// handler when auto-dispose is on.
			if ( i_bDisposing )
			{
				if ( null != m_oEngine )
					m_oEngine.Dispose();
			}

			base.Dispose( i_bDisposing );
		}

		/// <summary>
		/// Obiekt interfejsu silnika logiki.
		/// </summary>
		protected CUIF_InterfaceCore p_oEngineInterfaceCore
		{
			get
			{
				CUfxAssert.IsNotNull( m_oEngineInterface );
				return m_oEngineInterface;
			}
		}

		/// <summary>
		/// Metoda wołana po konstrukcji a wcześniej niż
		/// BeforeConfiguration.
		/// </summary>
		protected virtual void AfterConstruction()
		{
		}


		/// <summary>
		/// Metoda wywoływana plasowana po AfterConstruction a przed Configuration.
		/// </summary>
		protected virtual void BeforeConfiguration()
		{
		}


		/// <summary>
		/// Metoda wywołana po BeforeConfiguration, druga metoda dająca szansę użycia
		/// ShowMessage. Jeśli metoda i_... nie jest implementowana to metoda ta nic
		/// nie robi. W innym przypadku, jeśli zwróci ona cokolwiek, to okno przerywa
		/// swoje inicjalizowanie.
		/// </summary>
		protected virtual IMessage BeforeConfiguration_AdditionalMessageCheck()
		{
			return null;
		}


		/// <summary>
		/// Konfigurowanie okna (rejestrowanie delegatów).
		/// </summary>
		protected virtual void Configuration()
		{
			// Gives each ICommonControl the parent context's message channel. An override that
			// does not call this base method leaves those controls without a channel.
			ForEachControl( ConfigureMessageChannel_ForEach );
		}

		/// <summary>
		/// Metoda wołana do inicjalizacji okna.
		/// </summary>
		protected virtual void Initialization()
		{
		}


		/// <summary>
		/// Metoda wołana chwilę przed pokazaniem okna.
		/// </summary>
		protected virtual void BeforeShow()
		{
		}


		/// <summary>
		/// W przypadku chęci użycia metody Show do pokazania okna, należy wywoływać
		/// metodę ShowDialogEx zamiast ShowDialog.
		/// </summary>
		/// <param name="i_oForm"></param>
		/// <returns></returns>
		public virtual DialogResult ShowDialogEx( Form i_oForm )
		{
			// AfterShow runs only through this method. A plain ShowDialog returns without it.
			return AfterShow( ShowDialog( i_oForm ) );
		}

		/// <summary>
		/// Metoda wołana po pokazaniu okna.
		/// </summary>
		protected virtual DialogResult AfterShow( DialogResult i_eResult )
		{
			return i_eResult;
		}


		/// <summary>
		/// Serwowanie komunikatu (wywołanie metody logiki dla formularza).
		/// </summary>
		/// <param name="i_oSender"></param>
		/// <param name="i_oEventArgs"></param>
		/// <param name="i_nMessageId"></param>
		/// <returns></returns>
		protected bool Serve( object i_oSender, EventArgs i_oEventArgs,
			int i_nMessageId )
		{
			return Serve( i_oSender, null, i_oEventArgs, i_nMessageId, null );
		}


		/// <summary>
		/// Serwowanie komunikatu (wywołanie metody logiki dla formularza).
		/// </summary>
		/// <param name="i_oSender"></param>
		/// <param name="i_oEventArgs"></param>
		/// <param name="i_nMessageId"></param>
		/// <param name="i_oParam"></param>
		/// <returns></returns>
		protected bool Serve( object i_oSender, EventArgs i_oEventArgs,
			int i_nMessageId, object i_oParam )
		{
			return Serve( i_oSender, null, i_oEventArgs, i_nMessageId, i_oParam );
		}
     
     
		/// <summary>
		/// Serwowanie komunikatu (wywołanie metody logiki dla formularza).
		/// </summary>
		/// <param name="i_oSender"></param>
		/// <param name="i_sElementId"></param>
		/// <param name="i_oEventArgs"></param>
		/// <param name="i_nMessageId"></param>
		/// <returns></returns>
		protected bool Serve( object i_oSender, String i_sElementId,
			EventArgs i_oEventArgs, int i_nMessageId )
		{
			return Serve( i_oSender, i_sElementId, i_oEventArgs, i_nMessageId, null );
		}


		/// <summary>
		/// Serwowanie komunikatu (wywołanie metody logiki dla formularza).
		/// </summary>
		/// <param name="i_oSender"></param>
		/// <param name="i_sElementId"></param>
		/// <param name="i_oEventArgs"></param>
		/// <param name="i_nMessageId"></param>
		/// <param name="i_oParam"></param>
		/// <returns></returns>
		protected bool Serve( object i_oSender, String i_sElementId,
			EventArgs i_oEventArgs, int i_nMessageId, Object i_oParam )
		{
			// Outside the command loop, meaning before BeforeRun has finished or after it failed,
			// every event counts as served and the engine is not called.
			if ( !m_bInCommandLoop )
				return true;

			CUfxAssert.IsNotNull( i_oSender );
			CUfxAssert.IsNotNull( i_oEventArgs );

			CUIF_ActionParams oActionParams = new CUIF_ActionParams( i_oSender,
				i_sElementId, i_oEventArgs, i_nMessageId, i_oParam );

			return Serve( oActionParams );
		}


		/// <summary>
		/// Metoda wywoływana jako reakcja na pierwszą aktywację okna.
		/// </summary>
		/// <returns>Predykat mówiący czy kontynuować metodę Activated.</returns>
		protected virtual bool OnFirstActivated( object i_oSender, EventArgs i_oArgs )
		{
			return true;
		}


		/// <summary>
		/// Metoda wywoływana jako reakcja na pierwszą zmianę widoczności okna.
		/// </summary>
		protected virtual void OnFirstVisibilityChange( object i_oSender, EventArgs i_oArgs )
		{
		}


		//------------------------------------------------------------------------
		// Protected static methods
		//------------------------------------------------------------------------

		/// <summary>
		/// Spawdza czy za pomocą metody Ctor_RegisterEngine zostały
		/// poprawnie zarejestrowane zmienne, oraz zgłasza wyjątek w przypadku
		/// ich niepoprawnej rejestracji.
		/// </summary>
		/// <param name="i_oEngine">Obiekt silnika logiki.</param>
		/// <param name="i_oEngineInterface">Interfejs silnika.</param>
		protected static void CheckEngineRegistration( CUIL_BaseForm i_oEngine,
			CUIF_InterfaceCore i_oEngineInterface )
		{
			CUfxAssert.IsNotNull( i_oEngine );
			CUfxAssert.IsNotNull( i_oEngineInterface );

			// Besides the assertions, a null engine or interface throws CNullReferenceException,
			// so the caller cannot continue unregistered.
			if ( i_oEngine == null )
			{
				throw new CNullReferenceException(
					"Registered UserInterfaceLogic is null" );
			}
			
			if ( i_oEngineInterface == null )
			{
				throw new CNullReferenceException(
					"Registered UserInterfaceLogic interface is null" );
			}
		}

		/// <summary>
		/// Metoda wywołuje zamknięcie okna przy pierwszej zmianie jego widoczności.
		/// </summary>
		protected void CloseOnFirstVisibility()
		{
			// Only sets a flag. The close happens on the first VisibleChanged, so this must be
			// called before the form is first shown.
			m_bCloseOnFirstVisible = true;
		}

		/// <summary>
		/// Metoda wypisuje linię czasową do okna debugowania, jeśli wypisywanie
		/// linii czasowej jest włączone.
		/// </summary>
		/// <param name="i_sMessage">Komunikat do wypisania w oknie debugowania.</param>
		protected void Debug_WriteTimeLine( string i_sMessage )
		{
			// Returns before any formatting, so disabled time-line output costs only this test.
			if ( !m_bDebug_TimeLineEnabled )
				return;

			string sTime = m_oDebug_TimeLine.GetTimeString();
			System.Text.StringBuilder oStringBuilder =
				new System.Text.StringBuilder( 200 );
			oStringBuilder.Append( "############# - Form(" );
			oStringBuilder.Append( Name );
			oStringBuilder.Append( "), " );
			oStringBuilder.Append( i_sMessage );
			oStringBuilder.Append( "\t Time(" );
			oStringBuilder.Append( sTime );
			oStringBuilder.Append( ")" );

			System.Diagnostics.Debug.WriteLine( oStringBuilder.ToString() );
		}

        /// <summary>
        /// Metoda służy do obsługi skrótóww klawiszowych do okien.
        /// </summary>
        /// <param name="io_oMessage"></param>
        /// <param name="i_eKeyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey( ref Message io_oMessage, Keys i_eKeyData )
        {
            bool bProcessKey = false;

            if ( m_htCommandKeysActions != null )
            {
                // The cast keeps the modifier bits, so the lookup matches only a registration made
                // with exactly the same modifier combination.
                int nKeyCode = (int) i_eKeyData;
                bProcessKey = ProcessRegisteredCommandKeys( nKeyCode );
            }
            // When no action is registered, or the action returns false, the key goes on to the
            // standard processing.
            if ( bProcessKey )
                return true;
			return base.ProcessCmdKey( ref io_oMessage, i_eKeyData );
        }


        /// <summary>
        /// Metoda ma zwrócić informację o tym czy okno zostało zamknięte
        /// z powodu wylogowania (np. z trybu autoryzacji), czy po prostu
        /// się wyszło z aplikacji.
        /// </summary>
        /// <returns></returns>
        protected virtual EWindowCloseReason GetWindowCloseReason()
        {
            // Defaults to application exit. Forms that also serve logout override this to return
            // eUserLogOut.
            return EWindowCloseReason.eAppExit;
        }


		//------------------------------------------------------------------------
		// Internal methods
		//------------------------------------------------------------------------

		/// <summary>
		/// Metoda używana przez szablon fabryki w celu wstrzyknięcia danych wejściowych
		/// do okna. Wzorzec Inversion of Control.
		/// </summary>
		/// <param name="i_oInputData"></param>
		internal void SetInputData( object i_oInputData )
		{
			m_oInputData = i_oInputData;
		}

		//------------------------------------------------------------------------
		// Private methods
		//------------------------------------------------------------------------

		/// <summary>
		/// Obsługa klawiszy deklarowanych akcji.
		/// </summary>
		/// <param name="i_nKeyCode"></param>
		private bool ProcessRegisteredCommandKeys( int i_nKeyCode )
		{
			CUfxAssert.IsNotNull( m_htCommandKeysActions );
			if ( m_htCommandKeysActions == null )
				return false;
			bool bKeyExists = m_htCommandKeysActions.ContainsKey( i_nKeyCode );

			if ( !bKeyExists )
				return false;


			DCommandKeyEventHandler delAction =
				(DCommandKeyEventHandler) m_htCommandKeysActions[i_nKeyCode];
			CUfxAssert.IsNotNull( delAction );
			if ( delAction == null )
				return false;

			// The action's return value decides whether the key is consumed.
			return delAction();
		}
		
		/// <summary>
		/// Metoda plasuje okno (korzysta z wcześniej ustawionej m_nStartupPositionX i
		/// m_nStartupPositionY.
		/// </summary>
		/// <param name="i_oSender"></param>
		/// <param name="i_oArgs"></param>
		private void OnBaseFormLoad( Object i_oSender, EventArgs i_oArgs )
		{
			// Applied only when both coordinates are set. Otherwise the form keeps the position
			// Windows Forms gave it.
			if ( m_nStartupPositionX != -1 && m_nStartupPositionY != -1 )
				Location = new System.Drawing.Point( m_nStartupPositionX, m_nStartupPositionY );
		}

		private void OnBaseFormLocationChanged( Object i_oSender, EventArgs i_oArgs )
		{
			// After the first activation, any move of the form, including one by the user, snaps
			// it back to the startup point. Before that, moves are left alone.
			if ( !m_bFirstActivation &&
				 m_nStartupPositionX != -1 && m_nStartupPositionY != -1 )
				Location = new System.Drawing.Point( m_nStartupPositionX, m_nStartupPositionY );
		}


		/// <summary>
		/// Serwowanie zdarzeń logiki.
		/// </summary>
		/// <param name="i_oActionParams"></param>
		/// <returns></returns>
		private bool Serve( CUIF_ActionParams i_oActionParams )
		{
			CUfxAssert.IsNotNull( i_oActionParams );
			CUfxAssert.IsNotNull( m_oEngine );
			CUfxAssert.IsNotNull( m_oEngineInterface );

            // A null message means the event was served. Any other message goes to HandleMessage
            // and the caller sees false.
            IMessage oError = m_oEngine.Serve( i_oActionParams, m_oEngineInterface );
			if ( null == oError )
				return true;
			HandleMessage( oError );
			return false;
		}

		//------------------------------------------------------------------------
		// Form events
		//------------------------------------------------------------------------


		private void InitializeComponent()
		{
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.Name = "CUIG_BaseForm";
			this.Closing += new System.ComponentModel.CancelEventHandler( this.CUIG_BaseForm_Closing );	
			this.Load += new EventHandler( OnBaseFormLoad );
			this.LocationChanged += new EventHandler( OnBaseFormLocationChanged );
			this.Closed += new System.EventHandler( this.CUIG_BaseForm_Closed );
			this.VisibleChanged += new System.EventHandler( this.CUIG_BaseForm_VisibleChanged );				
			this.Activated += new System.EventHandler( this.CUIG_BaseForm_Activated );				
		}


		private void CUIG_BaseForm_Activated( Object i_oSender, EventArgs i_oArgs )
		{
			if ( m_bFirstActivation )
			{
				// Cleared before the hook runs, so an activation triggered inside OnFirstActivated
				// cannot run it again. Clearing it also turns on the position pinning in
				// OnBaseFormLocationChanged.
				m_bFirstActivation = false;
				Debug_WriteTimeLine( "CUIG_BaseForm - BeforeRun - before OnFirst Activation" );
				OnFirstActivated( i_oSender, i_oArgs );
				Debug_WriteTimeLine( "CUIG_BaseForm - BeforeRun - after OnFirst Activation" );
			}
		}


		private void CUIG_BaseForm_VisibleChanged( Object i_oSender, EventArgs i_oArgs )
		{
			if ( m_bFirstVisibilityChange )
			{
				// Cleared before Close, so the visibility change caused by closing does not
				// re-enter this branch.
				m_bFirstVisibilityChange = false;

				if ( m_bCloseOnFirstVisible )
				{
					Close();
				}
				else
				{
					OnFirstVisibilityChange( i_oSender, i_oArgs );
				}
			}
		}


		/// <summary>
		/// Metoda używana jako delegat do foreach-ów.
		/// </summary>
		/// <param name="i_oControl"></param>
		/// <returns></returns>
		private bool ConfigureMessageChannel_ForEach( Control i_oControl )
		{
			ICommonControl oControl = i_oControl as ICommonControl;
			// Ordinary controls return false, so their children are still visited.
			if ( null == oControl )
				return false;
			oControl.RegisterMessgageChannel( m_oParentContext.p_oMessageChannel );
			// Returning true skips this control's subcontrols, since a common control reaches its
			// own subcontrols.
			return true;
		}


		private void CUIG_BaseForm_Closing( System.Object i_oSender,
			CancelEventArgs i_oArgs )
		{
			OnFormClosing( i_oSender, i_oArgs );
		}


		private void CUIG_BaseForm_Closed( Object i_oSender, EventArgs i_oArgs )
		{
			CUIF_BaseForm oIBaseForm = m_oEngineInterface as CUIF_BaseForm;
			CUfxAssert.IsNotNull( oIBaseForm );
			CUfxAssert.IsNotNull( m_delFormClosedNotification );
			// Requires Ctor_RegisterOwnUI to have stored the notification. It runs before any
			// auto-dispose, while the form and engine still exist.
			m_delFormClosedNotification();

            // Dispose(true) also disposes the engine.
            if ( m_bAutoDispose )
            {
                Dispose( true );
            }
		}


		//------------------------------------
		// Logika okna
		//------------------------------------
		private void AfterConstructionPrv()
		{
			// Each phase runs the form's hook before the engine's, so the engine sees the form's
			// own work for that phase.
			AfterConstruction();
			m_oEngine.AfterConstruction( m_oEngineInterface );
		}

		private IMessage BeforeConfigurationPrv()
		{
			BeforeConfiguration();
			m_oEngine.BeforeConfiguration( m_oEngineInterface );
			// The additional check runs after both BeforeConfiguration calls. Its result is what
			// BeforeRun tests to stop.
			return BeforeConfiguration_AdditionalMessageCheck();
		}


		private void ConfigurationPrv()
		{
			Configuration();
			m_oEngine.Configuration( m_oEngineInterface );
		}

		private void InitializationPrv()
		{
			Initialization();
			m_oEngine.Initialization( m_oEngineInterface );
		}

		private void BeforeShowPrv()
		{
			BeforeShow();
			m_oEngine.BeforeShow( m_oEngineInterface );
		}

		//------------------------------------
		// Kontrolki
		//------------------------------------

		/// <summary>
		/// Metoda tworzy tablicę dzieci okna i inicjalizuje przeszukiwania po tej tablicy.
		/// </summary>
		private void PrepareControlsContainer()
		{
			// Only the form's direct children are collected here; 20 is just the starting
			// capacity.
			ArrayList oControls = new ArrayList( 20 );
			foreach ( Control oControl in Controls )
				oControls.Add( oControl );

			// The tree is built once per form, which ties BeforeRun to a single call.
			CUfxAssert.IsNull( m_oControlsTree );
			m_oControlsTree = new CControlsTree( oControls );

			CUfxAssert.IsNotNull( m_oEngineInterface );
			// The tree reaches the engine interface only if that interface is a CUIF_BaseForm.
			// Otherwise its control iteration and lookup have no tree to use.
			CUIF_BaseForm oExtendedInterface = m_oEngineInterface as CUIF_BaseForm;
			if ( null == oExtendedInterface )
			{
				CUfxAssert.Impossible( "m_oEngineInterface as CUIF_BaseForm == null" );
				return;
			}
			oExtendedInterface.Ctor_RegisterControlsTree( m_oControlsTree );
		}


		#region Klasy - Typy-wyliczeniowe

        /// <summary>
        /// Typ służy jako informator o tym jaka jest przyczyna zamknięcia
        /// okna z poziomu frameworka - np. czy użytkownik zamykając okno główne
        /// chce wyjść z aplikacji, czy tylko wylogować się.
        /// </summary>
		public enum EWindowCloseReason
		{
			eAppExit,
            eUserLogOut
		}
		#endregion

	}
	#endregion
}
