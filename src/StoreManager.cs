/*
 * Singleton that runs a native in-app purchase as a polled state machine. BuyFeature stores the
 * product and sets REQUEST_FEATURE, and each later GetTransactionState call moves one step: the
 * first poll sends the native buy request, and later polls query the native state until it reports
 * 2, when the native error code picks the final state. Callers keep polling until a
 * TRANSACTION_FINISHED state appears, and polling leaves final states unchanged. A trace list
 * records state names and is cleared by each BuyFeature.
 */
using UnityEngine;
using System.Runtime.InteropServices;
using System.Collections;

public class StoreManager
{
	//////////////////////////////////////////////////////////////////////////
	//
	//	Enums
	//
	private enum SMStates
	{
		/// <summary>
		/// PROCESSED is 2, the native state value that CheckingReturnFromAppleStore waits for.
		/// </summary>
		INITIAL		= 0,
		PROCESSING,
		PROCESSED
	}
	
	private enum SMErrorCode
	{
		/// <summary>
		/// These values match the native error codes handled in CheckingReturnFromAppleStore's
		/// switch.
		/// </summary>
		NO_ERROR = 0,
		ERROR_NOT_AUTHORIZED,
		ERROR_TRANSACTION_FAILED,
	}
	
	public enum SMStoreStates
	{
		INITIAL						=	0,
		REQUEST_FEATURE,
		CHECKING_RETURN_FROM_STORE,
		TRANSACTION_FINISHED_OK,
		TRANSACTION_FINISHED_NOK,
		TRANSACTION_FINISHED_NOT_AUTHORIZED,
		TRANSACTION_FINISHED_FAILED
	}
	
	private ArrayList		items;			// lista de items de compra
	private static StoreManager	_instance;		// auto-referência
	
	private SMStoreStates transactionState;
	
	private string _featureId;
	//////////////////////////////////////////////////////////////////////////
	
	
	//////////////////////////////////////////////////////////////////////////
	//
	//	Native Functions
	//
	[DllImport("__Internal", EntryPoint = "_BuyFeature")]
	private static extern void _BuyFeature(string featureId);
	
	/// <summary>
	/// Entry points are resolved from the player binary itself ("__Internal") rather than from a
	/// separate library.
	/// </summary>
	[DllImport("__Internal", EntryPoint = "_GetManagerState")]
	private static extern int _GetManagerState();
	
	[DllImport("__Internal", EntryPoint = "_GetErrorCode")]
	private static extern int _GetErrorCode();

	private void RequestFeature()
	{
		_BuyFeature(_featureId);

        // Moving on right after the call means the next poll checks the store instead of sending
        // the buy request a second time.
        transactionState = SMStoreStates.CHECKING_RETURN_FROM_STORE;
	   _traceDebugMessage.Add("SMStoreStates.CHECKING_RETURN_FROM_STORE");		
	}
	//////////////////////////////////////////////////////////////////////////
	
	private ArrayList _traceDebugMessage;
	
	/// <summary>
	/// Private, so instances come only from GetInstance.
	/// </summary>
	private StoreManager()
	{
		items = new ArrayList();
		_traceDebugMessage = new ArrayList();
		
 		transactionState = SMStoreStates.INITIAL;

		items.Add(PlushConstantes.PLUSH_CASH_6000);
		items.Add(PlushConstantes.PLUSH_CASH_9000);
		items.Add(PlushConstantes.PLUSH_CASH_40000);
	}
	
	private void CheckingReturnFromAppleStore()
	{
		//native call - check transaction state		
		int ret = _GetManagerState();
		
		// Any other native state leaves CHECKING_RETURN_FROM_STORE in place, so the next poll asks
		// again.
		if( ret == 2 ) {
			int error_code = _GetErrorCode();
			
			// An error code outside 0–2 matches no case and leaves the state unchanged, so polling
			// goes on.
			switch(error_code) 
			{
			case 0:			//NO_ERROR
				transactionState = SMStoreStates.TRANSACTION_FINISHED_OK;
				break;
			case 1:			//ERROR_NOT_AUTHORIZED
				transactionState = SMStoreStates.TRANSACTION_FINISHED_NOT_AUTHORIZED;
				break;
			case 2:			//ERROR_TRANSACTION_FAILED
				transactionState = SMStoreStates.TRANSACTION_FINISHED_FAILED;
				break;
			}
			
		}
	}
	
	public string GetDebugState()
	{
		switch( (int)transactionState )
		{
		case (int)SMStoreStates.INITIAL:					
            return "INITIAL";
		case (int)SMStoreStates.REQUEST_FEATURE:			
            return "REQUEST_FEATURE";
		case (int)SMStoreStates.CHECKING_RETURN_FROM_STORE:	
            return "CHECKING_RETURN_FROM_STORE";
		case (int)SMStoreStates.TRANSACTION_FINISHED_OK:	
            return "TRANSACTION_FINISHED_OK";
		case (int)SMStoreStates.TRANSACTION_FINISHED_NOK:	
            return "TRANSACTION_FINISHED_NOK";
		case (int)SMStoreStates.TRANSACTION_FINISHED_NOT_AUTHORIZED:
            return "TRANSACTION_FINISHED_NOT_AUTHORIZED";
		case (int)SMStoreStates.TRANSACTION_FINISHED_FAILED:
            return "TRANSACTION_FINISHED_FAILED";
		}
        // Reached only for a value outside the enum.
        return "ERROR";
	}
	
	public string GetTraceDebugMessage()
	{
		string retorno = string.Empty;
		// Each entry gets a newline and a space in front, so a non-empty result starts with a
		// newline and an empty trace gives an empty string.
		for(int i = 0; i < _traceDebugMessage.Count; ++i)
		{
			retorno = retorno + "\n " + (string)_traceDebugMessage[i];
		}
		
		return retorno;
	}
	
	//////////////////////////////////////////////////////////////////////////
	//
	//	Funções Publicas
	//
	public  static StoreManager		GetInstance					()
	{
		// Created on first use, which also fills the item list.
		if( _instance == null ) 
		{
			// Create it		
			_instance = new StoreManager();
		}		
		return _instance;
	}
	
	public void BuyFeature(string featureId)
	{
		_traceDebugMessage.Clear();
		
		// Overwrites any state, even an unfinished transaction, so a new call restarts the machine
		// from the beginning.
		transactionState = SMStoreStates.INITIAL;
		   _traceDebugMessage.Add("SMStoreStates.INITIAL");
		
		_featureId = featureId;
        transactionState = SMStoreStates.REQUEST_FEATURE;
		   _traceDebugMessage.Add("SMStoreStates.REQUEST_FEATURE");
	}
	
	public SMStoreStates GetTransactionState()
	{
		// One call both advances and reports the state, so nothing moves unless a caller keeps
		// polling.
		switch( (int)transactionState )
		{
		case (int)SMStoreStates.INITIAL:
			break;
			
		case (int)SMStoreStates.REQUEST_FEATURE:
			RequestFeature();
			break;
			
		case (int)SMStoreStates.CHECKING_RETURN_FROM_STORE:
			CheckingReturnFromAppleStore();
			break;
		}
		
		return transactionState;
	}
	//////////////////////////////////////////////////////////////////////////
}
