/*
 * Empty EnemyBase subclass, so all its behaviour comes from EnemyBase.
 */
using UnityEngine;
public class Enemy2 : EnemyBase { }
