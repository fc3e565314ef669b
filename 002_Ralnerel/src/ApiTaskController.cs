/*
 * Runs queued API requests one at a time, in first-in, first-out order.
 */
using System.Collections.Generic;

public class ApiTaskController {
	
	private Queue<BaseApiRequest> apiTaskQueue = new Queue<BaseApiRequest>();
	
	public Queue<BaseApiRequest> ApiTaskQueue {
		get {
			return apiTaskQueue;
		}
	}
	
	public void TaskAction()
	{
		if(apiTaskQueue.Count==0)
		{
			PDebug.Log("작업목록이 비어있습니다.");
			return;
		}

		// The task is peeked rather than dequeued, so it stays at the head until parsing,
		// callbacks and Dispose finish. An exception in any of them leaves it queued.
		BaseApiRequest task = apiTaskQueue.Peek();
		
		bool isPing = task.PlatformWWWObject.IsSuccess();
		if( !isPing )
		{
			PDebug.Log("task.URL : "+task.URL);
		}
		
		task.Parsing();
		task.Invoke();
		task.Dispose();
		
		apiTaskQueue.Dequeue();
		PDebug.TalrerenLog("end event");
	}
}
