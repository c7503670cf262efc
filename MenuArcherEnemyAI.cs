/*
 * Component whose only member, Main, is empty, so it adds no behaviour.
 */
using UnityEngine;

public class MenuArcherEnemyAI : MonoBehaviour
{
	public
	virtual void  Main()
	{
	}
}
