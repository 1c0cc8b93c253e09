// 后台页面共用：带 data-ajax 的表单以 Ajax 提交（如登录页），显示回答（#answer），再重新载入本页的列表（[data-list]，
// 以列表自己的表单 form.listform 不带 ids 再 POST 一次）；表单有 data-then 时带着回答转到该地址（空为本页）；
// 回答是转向（如转到列表）时转到那里。
// 列表表单里的页码按钮（data-page）填入页码后同样重新载入该列表；列表表单提交时 id 取页码框的值。
(function () {
    function show(text) {
        var box = document.getElementById("answer");
        if (!box) {
            box = document.createElement("p");
            box.id = "answer";
            var main = document.querySelector(".main") || document.body;
            main.insertBefore(box, main.firstChild);
        }
        box.textContent = text;
    }

    function answer(request) {
        if (request.status >= 400) return "出错了（" + request.status + "）";
        try {
            var result = JSON.parse(request.responseText);
            if (result !== null && typeof result === "object") return result.Message || result.msg || result.reason || (result.ResultType === 0 ? "操作成功" : JSON.stringify(result));
            return String(result);
        } catch (e) {
            return request.responseText;
        }
    }

    function post(url, data, done) {
        var request = new XMLHttpRequest();
        request.open("POST", url);
        request.setRequestHeader("X-Requested-With", "XMLHttpRequest");
        request.onload = function () { done(request); };
        request.send(data);
    }

    function reload(form, box) {
        form = form || document.querySelector("form.listform");
        box = box || document.querySelector("[data-list]");
        if (!box || !form) return;
        var data = new FormData(form);
        data.delete("ids");
        if (form.getAttribute("data-page")) data.set("pageIndex", form.getAttribute("data-page"));
        if (form.elements.id && form.elements.pageIndex) data.set("id", form.elements.pageIndex.value);
        post(form.action, data, function (request) {
            var holder = document.createElement("div");
            holder.innerHTML = request.responseText;
            box.innerHTML = (holder.querySelector("[data-list]") || holder).innerHTML;
        });
    }

    var kept = sessionStorage.getItem("answer");
    if (kept !== null) {
        sessionStorage.removeItem("answer");
        show(kept);
    }

    document.addEventListener("click", function (e) {
        var button = e.target.closest ? e.target.closest("button[data-page]") : null;
        if (!button || !button.form) return;
        e.preventDefault();
        button.form.elements.pageIndex.value = button.getAttribute("data-page");
        reload(button.form, button.closest("[data-list]"));
    });

    document.addEventListener("submit", function (e) {
        var form = e.target;
        if (form.classList.contains("listform") && form.elements.id && form.elements.pageIndex) form.elements.id.value = form.elements.pageIndex.value;
        if (!form.hasAttribute("data-ajax")) return;
        e.preventDefault();
        var data = new FormData(form);
        if (e.submitter && e.submitter.name) data.append(e.submitter.name, e.submitter.value);
        post(form.action, data, function (request) {
            if (request.responseURL && request.responseURL !== form.action) {
                location.href = request.responseURL;
                return;
            }
            var text = answer(request), then = form.getAttribute("data-then");
            if (then !== null) {
                sessionStorage.setItem("answer", text);
                location.href = then || location.href;
                return;
            }
            show(text);
            reload();
        });
    });
})();
