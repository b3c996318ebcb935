/*
 * Defines cloud storage of string values keyed by integers, with an availability check, uploads
 * and loads that report success.
 */
using UnityEngine;
using System;

public interface ITelritiaCloudManager {
    void Start();
    bool IsAvailable();
    string GetValue(int key);
    void SetValue(int key, string val);
    void UploadData(int key);
    void LoadData(int key, System.Action<bool> handleSuccess);
}
