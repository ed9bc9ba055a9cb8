/*
 * Empty component; attaching it adds no fields, state or behaviour.
 */
using UnityEngine;

public class PushNotificationsIOS : MonoBehaviour
{
}
