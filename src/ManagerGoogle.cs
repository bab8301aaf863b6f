/*
 * Static entry points for the ad, toast, service and billing plugins, plus tracking events around
 * store links and purchases. The banner calls without arguments use the stored top-centre position
 * and offsets that keep their default of zero.
 */
using UnityEngine;
using Ralvoro.Admob.Banner;
using Ralvoro.Admob.Inter;
using Ralvoro.Google.Billing;
using Ralvoro.Notification.Toast;
using Ralvoro.Service;

public class ManagerGoogle : MonoBehaviour {

	private const string M_BANNER_ID = "ca-app-pub-0000000000000000/0000000000";
	private const string M_INTER_ID = "ca-app-pub-0000000000000000/0000000000";
	private const string M_SERVICE_ID ="";
	
	private const string M_GOOGLE_URL_PACKAGE = "market://details?id=com.TalvoNor.ForBoys";
	
	private static BannerPosition.PositionType M_BANNER_POSITION = BannerPosition.PositionType.TopCenter;
	
	private static float M_OFFSET_WIDTH;
	private static float M_OFFSET_HEIGHT;

	// Use this for initialization
	void Start () {
	
	}
	
	#region  Баннер
	
	public static void f_BannerInit(){
		Banner.f_Init( M_BANNER_ID, (int)M_BANNER_POSITION, M_OFFSET_WIDTH, M_OFFSET_HEIGHT);
	}
	
	public static void f_BannerPosition(){
		 Banner.f_Position( (int)M_BANNER_POSITION, M_OFFSET_WIDTH, M_OFFSET_HEIGHT);
	}
	
	public static void f_BannerPosition( BannerPosition.PositionType _bPos, float _offsetX, float _offsetY){
		 Banner.f_Position( (int)_bPos, _offsetX, _offsetY);
	}
	
	public static void f_BannerShow(){
		 Banner.f_Show();
	}
	
	public static void f_BannerHide(){
		 Banner.f_Hide();
	}
	
	public static void f_BannerRefresh(){
		 Banner.f_Refresh();
	}
	
	#endregion
	
	#region  Интерстишел
	public static void f_InterInit(){
		 Inter.f_Init(M_INTER_ID);
	}
	
	public static void f_InterLoadAndShow(){
		 Inter.f_LoadAndShow();
	}
	
	public static void f_InterLoad(){
		 Inter.f_Load();
	}
	
	public static void f_InterShow(){
		 Inter.f_Show();
	}
	
	/// <summary>
	/// Zero quits the application directly. Any other value passes quitting to the interstitial
	/// plugin.
	/// </summary>
	public static void f_InterQuit( int _isFree ){
		switch (_isFree) {
		case 0:
			 Application.Quit();
			break;
		default:
			 Inter.f_InterQuit();
			break;
		}
	}
	
	#endregion
	
	#region Нотификация
	
	public static void f_ToastShow(string _message){
		Toast.f_ToastShow(_message);	
	}
	public static void f_ToastShow(string _message, Toast.DurationShow _duration){
		Toast.f_ToastShow(_message, _duration);	
	}
	#endregion
	
	#region Оценка
	
	/// <summary>
	/// Sends a tracking event first, then opens the store search page.
	/// </summary>
	public static void f_AssessMyGames(){
		GAB.f_Track_Event (new GAB_Event(GAB_Event.Category.GoTo, GAB_Event.ActionGoTo.AssessMyGame, "OK", 0));
		
		// Переходим по ссылке
		Application.OpenURL("market://search?q=pub:TalvoNor");
	}
	/// <summary>
	/// Only sends the tracking event; no page is opened.
	/// </summary>
	public static void f_AssessSite(){
		GAB.f_Track_Event (new GAB_Event(GAB_Event.Category.GoTo, GAB_Event.ActionGoTo.AssessSite, "OK", 0));
	}
	public static void f_AssessGoogle(){
		GAB.f_Track_Event (new GAB_Event(GAB_Event.Category.GoTo, GAB_Event.ActionGoTo.AssessGoogle, "RATED", 0));
		
		// Переходим по ссылке
		Application.OpenURL( M_GOOGLE_URL_PACKAGE );
	}
	
	#endregion
	
	#region Запуск сервиса
	public static void f_ServiceInit(){
		
		Service.f_ServiceInit(M_SERVICE_ID);
		
	}
	
	public static void f_ServiceStart(){
		
		Service.f_ServiceStart();
		
	}	
	#endregion
		
	#region Google  billing
	
	
	public static void f_BillingInit(){
		Billing.init();
	}
	
	/// <summary>
	/// A purchase is requested only after billing reports that it has initialised. Otherwise the
	/// call does nothing.
	/// </summary>
	public static void f_BillingPurchase(string _SKU){
		
		if( Billing.s_isInited){
			
			BillingSingletone<BillingListener>.instance.purchase(_SKU);
		
		}
		
	}
	
	public static void f_BillingConsume(string _SKU){
		
		if( Billing.s_isInited){
			// Consuming is attempted only for a product that the inventory lists as purchased.
			if( BillingSingletone<BillingListener>.instance.s_inventory.IsProductPurchased(_SKU) ){
				Billing.consume (_SKU);
			}
		}
		
	}
	
	/// <summary>
	/// Records each purchase twice: once as an event keyed by SKU and order id, and once as a
	/// transaction with fixed price strings in USD.
	/// </summary>
	public static void f_OnPurchase(GooglePurchaseTemplate _purchase){		
		GAB.f_Track_Event (new GAB_Event(GAB_Event.Category.Buy, _purchase.m_SKU, _purchase.m_orderId, 0));		
		GAB.f_Track_Transaction(new GAB_Transaction(_purchase.m_orderId, _purchase.m_SKU,"1.0d", "0.1d", "0.0d", "USD" ) );

		switch (_purchase.m_SKU) {
			case "admob":
				break;
		}				
		
	}
	
	public static void f_OnConsume(GooglePurchaseTemplate _purchase){
		
	}

	#endregion

}
