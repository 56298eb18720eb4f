/*
 * Declares no members of its own; all behaviour comes from BwhalsungMulchae.
 */
using UnityEngine;

public class SlidingChair : BwhalsungMulchae
{
}
