/*
 * Holds a list of UserModel records, created empty in the constructor.
 */
using System.Collections.Generic;
using UnityEngine;

public class ListUserModel {
    public ListUserModel() {
        RECORDS = new List<UserModel>();
    }
    public List<UserModel> RECORDS { get; set; }
}
