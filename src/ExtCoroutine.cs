using UnityEngine;
using System.Collections;
using System.Collections.Generic;


/**
 * Add pause button, reset button and extended status
 * 
 * 코루틴에 일시정지, 리셋, 상태정보 기능을 추가한 코루틴입니다.
 */
public class ExtCoroutine : IEnumerator {
    
	/// <summary>
	/// Normal flow is None, then Ready, then Working, then Finished. Error is set when there is no
	/// delegate to call.
	/// </summary>
	public enum State {
		None,
		Ready,
		Working,
		
		Finished,
		Error 
	}
	
	public State state { get; private set; } // Status information 현재 상태 정보
	
	public bool isPaused { get; private set; } // Status of the pause 일시 정지 상태
	
	// Methods
	// 메소드
	
	/**
	 * Starting or continuing.
	 * 
	 * 시작하거나 계속합니다.
	 */
	public void Resume() {
		switch(state) {
		case State.None:
		case State.Ready:
		case State.Working:
			isPaused = false;
			break;
		default:
			Debug.LogWarning(string.Format("ExtendedCoroutine: Not state is allowed to resume <{0}>",state));
			break;
		}
	}
	
	/**
	 * Pause.
	 * 
	 * 멈춥니다.
	 */
	public void Pause() {
		switch(state) {
		case State.None:
		case State.Ready:
		case State.Working:
			isPaused = true;
			break;
		default:
			Debug.LogWarning(string.Format("ExtendedCoroutine: Not state is allowed to pause <{0}>",state));
			break;
		}
	}
	
	/** 
	 * This method overrides the IEnumerator. 
	 * 다음 실행될 오브젝트나 코루틴을 반환 합니다.
	 */
	public object Current {
		// A null return makes Unity wait one frame. YieldInstruction and WWW values pass through
		// so Unity honours them. Any other yielded value, including null, is replaced by
		// _yieldObject.
		get {
			// Can be waited loop cycle.
			// 한번의 루프가 완료되면 대기합니다.
			if (state != State.Working) return null;
			
			object current = _processingEnumerator.Current;
			if (current is YieldInstruction || current is WWW) 
			{
				return current;
			}
			
			return _yieldObject;
		}
	}
	
	/**
	 * This method overrides the IEnumerator.
	 * 루프할 때 호출됩니다.
	 */
	public bool MoveNext() {
/*
 * Flow
 * 
 * 흐름 
 * 
 *    None  --->  Ready  --->  Working  --->  Finished
 *                             Error
 */
		switch(state) {
		// The first step only moves to Ready, so the delegate is not called until the next
		// MoveNext.
		case State.None:
			state = State.Ready;
			return true;
		}
		
		// When the method is called when in pause status, it ignored.
		// 일시정지 중일 때 메소드가 호출 되면 무시합니다.
		if (isPaused) return true;
		
		StateChangeReadyToWorking();
		
		// This is reached in Error (no delegate) or Finished, and ends the Unity coroutine.
		if (state != State.Working) {
			return false;
		}
		
		bool	hasNext = false;
		// Create the Stack when Coroutine is nested.
		// IEnumerator nested current enumeration of storing the original.
		// If the processing of the current enumeration is finished, recovering wait.
		// 코루틴이 중첩될 경우 스택을 만들어 처리합니다.
		// IEnumerator중첩됐을 경우 기존 처리 중인 열거형을 저장합니다.
		// 처리중인 열거형이 끝나면 대기중인 것을 복구시킵니다.
		IEnumerator	childEnumerator		= null;
		// Nested IEnumerators are entered in the same step, and exhausted ones are popped to
		// resume their parent. Nesting therefore costs no extra frame.
		while(true) {
			hasNext		= _processingEnumerator.MoveNext();
			if (hasNext) {
				childEnumerator		= _processingEnumerator.Current as IEnumerator;
				if (childEnumerator != null) {
					_enumeratorStack.Push(_processingEnumerator);
					_processingEnumerator = childEnumerator;
					continue;
				}		
			}			else			{
				// When the end of the last step.
				// 마지막 순번이면 복구시킵니다.
				if (_enumeratorStack.Count > 0) {
					_processingEnumerator	= 	_enumeratorStack.Pop();
					continue;
				} else {
					// all of the processing is completed
					// 모든 처리가 완료
					state	=	State.Finished;
				}
			}
			break;
		}
		return hasNext;
	}
	
	/**
	 * If you want to restart the Coroutine through the reset method.
	 * 코루틴을 리셋 메서드를 통해 재실행하고 싶다면.
	 */
	public void Reset() {
		// After Clear the state is None, so a coroutine Unity still iterates restarts by calling
		// the delegate again. isPaused is left as it was.
		if (state == State.None) return ;
		
		Clear();
	}
	
	/**
	 * Construction
	 * 
	 * 생성자
	 * 
	 * @param coroutineDelegate								Process of Coroutine / 코루틴의 처리
	 */
	public ExtCoroutine(CoroutineDelegate coroutineDelegate) {
		_coroutineDelegate	= coroutineDelegate;
		_enumeratorStack	= new Stack<IEnumerator>();
		// By default a plain yield waits until the end of the frame.
		_yieldObject		= new WaitForEndOfFrame();
	}
	
	/**
	 * Construction
	 * 
	 * 생성자
	 * 
	 * @param coroutineDelegate								Process of Coroutine / 코루틴의 처리
	 * @param yieldObject									yield return dummy object / yield return용 더미 오브젝트
	 */
	public ExtCoroutine(CoroutineDelegate coroutineDelegate, YieldInstruction yieldObject) {
		_coroutineDelegate	= coroutineDelegate;
		_enumeratorStack	= new Stack<IEnumerator>();
		_yieldObject		= yieldObject;
	}
	
	
	// delegate of the coroutines
	// 코루틴의 대리자
	CoroutineDelegate				_coroutineDelegate			= null;
	
	// Return by appropriate
	IEnumerator						_processingEnumerator		= null;
	
	/**
	 * Save that is waiting pending the processing. Wait for a Coroutine nested become.
	 * 
	 * 처리가 대기 중인 대기중인 것을 저장합니다. 코루틴 중첩이 되기를 기다립니다.
	 */
	Stack<IEnumerator> _enumeratorStack = null;
	
	// Yield dummy variable
	// yield 용 더미변수
	YieldInstruction				_yieldObject				= null;
	
	/**
	 * When the first state ready converted to working status.
	 * 
	 * 최초 상태가 ready 일때 working 상태로 변환합니다.
	 */
	void StateChangeReadyToWorking() {
		if (state != State.Ready) return;
	
		if (_coroutineDelegate != null)
		{
			// Save as the first stage of enumeration
			// 최초의 단계의 열거를 저장
			_processingEnumerator = _coroutineDelegate();
			// Changes the status of the work acquired enumeration
			// 열거를 얻으면 작업 상태로 변경
			state  = State.Working;
		}
		else
		{
			state  = State.Error;
		}
	}
	
	void Clear() {

		
		if (_processingEnumerator != null) {
			// The active enumerator is pushed so it is disposed together with its waiting parents.
			_enumeratorStack.Push(_processingEnumerator);
		}
		
		_processingEnumerator = null;
		System.IDisposable disposable = null;
		foreach(IEnumerator enumerator in _enumeratorStack) {
			disposable	= enumerator as System.IDisposable;
			if (disposable != null) {
				disposable.Dispose();
			}
		}
		
		_enumeratorStack.Clear();
		
		state	= State.None;
}

	
}
