/*
 * Three tag kinds, stuff, game and activity, numbered 0 to 2.
 */
using P31RestKit;
using P31SimpleJsonForCS;

public enum TagType
{
    stuff,
    game,
    activity
}
